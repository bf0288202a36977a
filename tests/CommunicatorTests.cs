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
        stats.GetLevelIds(28);
        Assert.Equal((13, 3), (stats.level, stats.sceneId));
        stats.GetLevelIds(-1);
        Assert.Equal((13, 3), (stats.level, stats.sceneId));
    }
}
