/*
 * Holds the data for one explorable entry, and exposes its stored map position converted by a
 * singleton service for UI use.
 */
using System;
using System.Collections.Generic;

namespace TaldeTec
{
    public class ExploreDto
    {
        
        public int Id;
        public string Name;
        public ExploreType Type;
        public int SubType;
        
        public string Introduction;
        public string PosInUnityMap;
        public string Together;

        public List<SimpleFigure> Figures;
        
        public bool isComplete;

        public string PosInUnityMapUI
        {
            get
            {
                // Recomputed on every read with nothing cached, so each access calls the service
                // again.
                return FensaBex.TaldeTec.UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap);
            }
        }
    }
}
