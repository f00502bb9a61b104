/*
 * Adds the grid, node size, solver, normal and tangent flags and two limit queries to the fluid
 * volume contract. It lists IDynamicWaterFieldState again, which has no effect because the fluid
 * volume interface already extends it.
 */
namespace LostPolygon.DynamicWaterSystem {
    public interface IDynamicWaterSettings : LostPolygon.DynamicWaterSystem.IDynamicWaterFieldState, LostPolygon.DynamicWaterSystem.IDynamicWaterFluidVolumeSettings {
        Vector2Int GridSize{ get; }
        float NodeSize{ get; }
        DynamicWaterSolver Solver{ get; }
        bool CalculateNormals{ get; }
        bool UseFakeNormals{ get; }
        bool NormalizeFakeNormals{ get; }
        bool SetTangents{ get; }
        bool UseObstructions{ get; }
        int MaxResolution();
        float MaxSpeed();
    }
}
