/*
 * Data shapes for routes, route explore points and their states, and figure references. Two
 * classes also convert stored Unity map positions for display.
 */
using System.Collections.Generic;
using Assets.Scripts.Classes;
using FensaBex.TaldeTec;
using TaldeTec;
using UnityEngine;

public class SimpleFigure
{
    public int FiguredId { get; set; }
    public FigureType FigureType { get; set; }
}
//后台路径详情接口数据结构
public class RouteDetailDto
{
    public int RouteId;
    public string RouteName;
    public string Introduction;
    public string RecommendTime;
    public string ImageName;
    public List<PlaceDto> Places;
}

public class RouteDto
{
    public int Id;
    public string Name { get; set; }

    public string Introduction { get; set; }

    public string RecommendTime { get; set; }

    public string ImageName { get; set; }
    public string PictureName { get; set; }
    public string FirstPosInUnityMap { get; set; }
    public bool IsDefault { get; set; }
    public string BackgroundName { get; set; }
    /// <summary>
    /// Converted through UnityMapPosService on each read; nothing is cached.
    /// </summary>
    public string FirstPosInUnityMapUI { get { return UnityMapPosService.Instance.GetUnityMapPosByGps(0, FirstPosInUnityMap); } }
}

public class RouteExploreDto
{
    public int Id;
    public int RouteId { get; set; }
    public int ExploreId { get; set; }

    public string EventId { get; set; }

    public int Order { get; set; }
}

/// <summary>
/// 【DTO】线路探索情况数据结构
/// </summary>
public class RouteExploreStatesDto
{
    public int Complete { get; set; }
    public int ExploreCount { get; set; }
}

public class RouteExploreTogetherDto
{
    public int Id;
    public string Name { get; set; }
    public int Layer { get; set; }
    public string PosInUnityMap { get; set; }
    public int nextScaleLvl { get; set; }
    public string nextPosInUnityMap { get; set; }
    /// <summary>
    /// Both UI positions are computed on each read from their stored map positions.
    /// </summary>
    public string PosInUnityMapUI { get { return UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap); } }
    public string nextPosInUnityMapUI { get { return UnityMapPosService.Instance.GetUnityMapPosByGps(0, nextPosInUnityMap); } }
}
