/*
 * Lets callers sample the water level at the coordinates x and z.
 */
namespace LostPolygon.DynamicWaterSystem {
    public interface IDynamicWaterFieldState {
        float GetWaterLevel(float x, float z);
    }
}
