/*
 * Checks the shared Communicator instance: how level ids map to a level and scene, the distance
 * for each level, and the zoom limit chosen from the saved vehicle id.
 */
using Xunit;

public class CommunicatorTests
{
    [Fact]
    public void GetLevelIdsMapsIdsToLevelAndScene()
    {
        var stats = Communicator.GetInstance();
        foreach (var (id, level, scene) in new[] { (0, 0, 2), (9, 4, 2), (27, 13, 3) })
        {
            stats.GetLevelIds(id);
            Assert.Equal((level, scene), (stats.level, stats.sceneId));
        }
        // Ids 28 and -1 lie outside the mapped range, and the test expects level and scene to
        // still read 13 and 3 after each.
        stats.GetLevelIds(28);
        Assert.Equal((13, 3), (stats.level, stats.sceneId));
        stats.GetLevelIds(-1);
        Assert.Equal((13, 3), (stats.level, stats.sceneId));
    }

    [Fact]
    public void DistanceAndZoomLimitFollowTheLevelAndGun()
    {
        var stats = Communicator.GetInstance();
        Assert.Equal((3.5f, 2f, 3.5f, 2f), (stats.GetDistanceForCurrentLevel(0), stats.GetDistanceForCurrentLevel(1), stats.GetDistanceForCurrentLevel(7), stats.GetDistanceForCurrentLevel(42)));
        UnityEngine.PlayerPrefs.SetInt("selectedVehicleId", 4);
        Assert.Equal(2, stats.GetFOVLimit());
        UnityEngine.PlayerPrefs.SetInt("selectedVehicleId", 9);
        Assert.Equal(99, stats.GetFOVLimit());
    }
}
