/*
 * Fills a carousel with a place's image names, then sets its own RectTransform height to one
 * cell's height, so GetHeight reports that height.
 */
using System.Collections.Generic;
using FensaBex.Common;
using uFrame.MVVM.Views;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The place detail's top part: the place's pictures (ImageName, comma-separated) in a carousel.
    /// </summary>
    public class PDCarouselItem : MonoBehaviour
    {
        public Carousel Carousel;

        public void InitCarousel(ViewBase view, PlaceDto place)
        {
            // A null ImageName becomes an empty string, and Split then yields one empty entry, so
            // the list always holds at least one name; "a.jpg,b.jpg" gives two.
            var names = new List<string>((place.ImageName ?? "").Split(','));
            // A base cell of 750 by 420 is scaled; with a scale of 0.5 the cell is 375 by 210, and
            // the item becomes 210 tall.
            Carousel.CellSizeWidth = 750 * ScreenUtils.ScreenLocalScale;
            Carousel.CellSizeHeight = 420 * ScreenUtils.ScreenLocalScale;
            Carousel.InitImage(names);
            Carousel.Init(names.Count);
            var rect = GetComponent<RectTransform>();
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, Carousel.CellSizeHeight);
        }

        public float GetHeight()
        {
            return GetComponent<RectTransform>().sizeDelta.y;
        }
    }
}
