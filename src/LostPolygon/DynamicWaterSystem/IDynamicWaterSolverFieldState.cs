/*
 * Has the same GetWaterLevel signature as IDynamicWaterFieldState, but it is a separate interface
 * type.
 */
namespace LostPolygon.DynamicWaterSystem {
    public interface IDynamicWaterSolverFieldState {
        float GetWaterLevel(float x, float z);
    }
}
