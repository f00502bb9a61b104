// Stand-in for the Vector2Int of Lost Polygon's Dynamic Water System (its own integer pair, in
// its namespace; src's IDynamicWaterSettings.GridSize uses it without importing UnityEngine).
namespace LostPolygon.DynamicWaterSystem
{
    public struct Vector2Int
    {
    }
}
