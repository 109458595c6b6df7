/*
 * View component that hands a list of FigureRelationDto to DrawRelateFigures.InitList. What
 * InitList draws, and how it treats a null list, depends on that field.
 */
using System.Collections.Generic;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class FigureRelations : FigureRelationsBase
    {

        public DrawRelateFigures DrawRelateFigures;

        public void SetFigureRelations(List<FigureRelationDto> figureRelationDtos) {
            DrawRelateFigures.InitList(figureRelationDtos);
        }
    }
}
