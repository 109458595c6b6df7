/*
 * Names the figure to obtain for one exchange material.
 */
using UnityEngine;

namespace TaldeTec
{
    public class ExchangeMaterialDto
    {
        public FigureDto Figure;
    }
}
