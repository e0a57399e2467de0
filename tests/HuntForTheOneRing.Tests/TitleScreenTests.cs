using Xunit;

namespace HuntForTheOneRing.Tests
{
    public class TitleScreenTests
    {
        [Fact]
        public void FirstFrameShowsTheTitleScreen()
        {
            GameThread.Run(() =>
            {
                GameThread.Frames(1);
                Assert.IsType<TitleScreen.TitleScreen>(Game1.Instance.gameState);
            });
        }
    }
}
