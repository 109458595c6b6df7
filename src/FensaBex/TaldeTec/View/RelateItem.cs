/*
 * One relation label: ShowRelateText fills both texts with the relation's name, rewires the
 * background click to FigureGui.ClickRelationHint, and returns the name's pixel width for
 * DrawRelateFigures to lay out.
 */
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class RelateItem : MonoBehaviour
    {
        public Text ItemText;
        public Text ShowText;
        public GameObject Bg;
        

        public FigureGui FigureGui;
        public ShowFigureGui ShowFigureGui;

        FigureRelationDto _figureRelation;
        
        public int ShowRelateText(FigureRelationDto figureRelationDto)
        {
            print(figureRelationDto.Name);
            _figureRelation = figureRelationDto;
            ItemText.text = _figureRelation.Name;
            ShowText.text = _figureRelation.Name;

            
            // Removing before adding keeps a single handler when a pooled item is filled again.
            EventTriggerListener.Get(Bg).OnClick -= Bg_OnClick;
            EventTriggerListener.Get(Bg).OnClick += Bg_OnClick;
            
            return CalculateLengthOfText(_figureRelation.Name, ShowText);
        }

        void Bg_OnClick(GameObject obj)
        {
            if (FigureGui != null)
            {
                FigureGui.ClickRelationHint(_figureRelation);
            }
        }
        
        int CalculateLengthOfText(string message, Text tex)
        {
            int totalLength = 0;

            Font myFont = tex.font;
            // The glyphs must be in the font texture at this size and style before
            // GetCharacterInfo reports their advance.
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                // The width is the sum of advances; for example, glyphs of 10 and 12 give 22, and
                // an empty name gives 0.
                totalLength += characterInfo.advance;
            }

            return totalLength;
        }
    }
}
