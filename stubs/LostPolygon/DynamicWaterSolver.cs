// Stand-in for Lost Polygon's Dynamic Water System solver: the component that simulates the
// water surface. src only names the type (IDynamicWaterSettings.Solver); nothing runs it.
using UnityEngine;

namespace LostPolygon.DynamicWaterSystem
{
    public abstract class DynamicWaterSolver : MonoBehaviour
    {
    }
}
