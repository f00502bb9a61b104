/*
 * Adds a settable size, a read-only density and box collider, and a splash request to the
 * water-level query.
 */
namespace LostPolygon.DynamicWaterSystem {
    using UnityEngine;
    public interface IDynamicWaterFluidVolumeSettings : LostPolygon.DynamicWaterSystem.IDynamicWaterFieldState {
        Vector2 Size { get; set; }
        float Density{ get; }
        BoxCollider Collider{ get; }
        void CreateSplash(Vector3 center, float radius, float force);
    }
}
