/*
 * Checks that GameThread.FirstState, the game's first state, is the title screen.
 */
using Xunit;

namespace HuntForTheOneRing.Tests
{
    public class TitleScreenTests
    {
        [Fact]
        public void FirstFrameShowsTheTitleScreen()
        {
            Assert.IsType<TitleScreen.TitleScreen>(GameThread.FirstState);
        }
    }
}
