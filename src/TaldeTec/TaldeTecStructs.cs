/*
 * Small value structs that pair route and explore DTOs, and a texture with its place name.
 */
using TaldeTec.Dto;
using UnityEngine;

namespace TaldeTec
{
    public struct MinExploreDto
    {
        public RouteDto routeDto;
        public ExploreDto exploreDto;
    }

    public struct PictureData
    {
        public Texture2D Texture;
        public string PlaceName;
    }
}
