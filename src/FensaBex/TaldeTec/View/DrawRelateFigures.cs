/*
 * Lays relation labels out left to right in wrapping rows, reusing a pool of copies of
 * ItemTemplate. InitList hides every pooled item, restarts the cursor, then draws each entry
 * through Refresh, which reuses or creates the item at that index and calls DrawItem to set its
 * text and position. The cursor (prevPos, prevLenght) carries the previous item's centre and
 * padded width from one DrawItem call to the next.
 */
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class DrawRelateFigures : MonoBehaviour
    {
        readonly List<GameObject> mItemList = new List<GameObject>();
        public GameObject ItemTemplate;

        public float Horizontal = 15;
        public float Vertical = 10;
        Vector3 prevPos = new Vector3( 0,-40, 0);
        
        float prevLenght;

        public void InitList(List<FigureRelationDto> figureRelationDtos)
        {
            Reset();
            prevPos = new Vector3( 0,-40, 0);
            prevLenght  = 0;
            if (figureRelationDtos == null)
            {
                return;
            }

            for (int i = 0; i < figureRelationDtos.Count; i++)
            {
                Refresh(i, figureRelationDtos[i], DrawItem);
            }
            
        }

       

        void DrawItem(FigureRelationDto figureRelationDto, GameObject obj, int index)
        {
            var relateItem = obj.GetComponent<RelateItem>();
            RectTransform rectTransform = obj.GetComponent<RectTransform>();
            int lenth = relateItem.ShowRelateText(figureRelationDto);
            // Starts a new row once the item would reach 550 units; the row restarts at x 0,
            // Vertical lower, with no previous width.
            if (prevPos.x + prevLenght/ 2.0f + lenth + Horizontal>= 550)
            {
                prevPos = new Vector3(0, prevPos.y - Vertical, 0);
                prevLenght = 0;
            }
           
            // Example with Horizontal 15: a first item 100 wide goes to x 57.5; a second item 200
            // wide tests 57.5 + 57.5 + 200 + 15 = 330, below 550, so it stays on the row at x (115
            // + 215) / 2 + 57.5 = 222.5.
            rectTransform.anchoredPosition = new Vector3((prevLenght+ lenth + Horizontal) / 2.0f +prevPos.x, prevPos.y, 0);
            prevPos = rectTransform.anchoredPosition;
            prevLenght =  ( lenth + Horizontal);
        }

        void Reset()
        {
            foreach (var item in mItemList)
            {
                item.SetActive(false);
            }
        }

        void Refresh <T>(int index, T data, System.Action<T, GameObject, int> draw, bool isActive = true)
        {
            if (mItemList == null)
            {
                return;
            }

            // New items are created only when index equals the pool size, which holds because
            // InitList draws indexes in order.
            if (index < mItemList.Count)
            {
                mItemList[index].SetActive(isActive);
                draw(data, mItemList[index], index);
                return;
            }
            
            var itemObj = Object.Instantiate(ItemTemplate);
            itemObj.SetActive(isActive);
            itemObj.transform.SetParent(ItemTemplate.transform.parent, false);
            mItemList.Add(itemObj);
            draw(data, itemObj, index);
            
        }
    }
}
