/// <summary>
/// Track piece categories numbered 0 to 7: start and end pairs for compound pieces (with a middle)
/// and for both transition kinds. kTrackPieceMaxx, 8, is their count.
/// </summary>
public enum TrackPieceTypeCategory : int {
    kTrackPieceCategoryNormal = 0,
    kTrackPieceCategoryCompoundPieceStart = 1,
    kTrackPieceCategoryCompoundPieceMiddle = 2,
    kTrackPieceCategoryCompoundPieceEnd = 3,
    kTrackPieceCategoryEnvironmentSetTransitionStart = 4,
    kTrackPieceCategoryEnvironmentSetTransitionEnd = 5,
    kTrackPieceCategoryEnvironmentTransitionStart = 6,
    kTrackPieceCategoryEnvironmentTransitionEnd = 7,
    kTrackPieceMaxx = 8,
}
