/*
 * Lists the XML files in Content/CustomLevels and shows at most four of them at a time as a
 * scrolling window of buttons. Up and Down move a wrapping selection, and Enter or pressing a
 * button loads the chosen file as a level and switches to the active world. The
 * CurrentlySelectedLevel setter keeps the selection index and the scroll offset in step. The
 * button text and texture lambdas read both values, so the buttons follow the selection with no
 * further bookkeeping. Escape or Back returns to the title screen.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using HuntForTheOneRing.Commands.LevelCommands;
using HuntForTheOneRing.Commands.SpecialCommand;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Levels.Level_Files;

namespace HuntForTheOneRing.TitleScreen
{
    internal class CustomLevelSelectionScreen : AbstractTitleGameState
    {
        private int currentlySelectedLevel;
        private int levelSelectionOffset;

        private readonly int buttonCount;
        private string[] levels;

        private int CurrentlySelectedLevel
        {
            get { return currentlySelectedLevel; }
            set
            {
                // With no level files the setter leaves both values at zero, which also keeps the
                // modulo below from dividing by zero.
                if (levels.Length == 0)
                {
                    return;
                }
                // Wraps in both directions: with 5 levels, 5 becomes 0 and -1 becomes 4.
                currentlySelectedLevel = (value + levels.Length) % levels.Length;
                // Keeps the selection in the third slot while there is room to scroll. With 6
                // levels and 4 buttons, selection 3 gives offset 1 (slot 2), and selection 5 gives
                // 3, which is clamped to 2 (slot 3). With 4 or fewer levels the upper bound is 0,
                // so the list never scrolls.
                levelSelectionOffset = MathHelper.Clamp(currentlySelectedLevel - (buttonCount - TitleScreenHelper.CustomLevel.PREFERRED_BUTTON_INDEX), 0, levels.Length - buttonCount);
            }
        }
        

        public CustomLevelSelectionScreen(SpriteFont font, GraphicsDevice graphics) : base(graphics)
        {
            currentlySelectedLevel = 0;
            levelSelectionOffset = 0;
            // The path is relative to the working directory; Directory.GetFiles throws if the
            // folder does not exist.
            levels = Directory.GetFiles(Path.Combine("Content", "CustomLevels"), "*.xml");
            // Zero buttons when the folder has no XML files.
            buttonCount = MathHelper.Clamp(levels.Length, 0, TitleScreenHelper.CustomLevel.PREFERRED_BUTTON_COUNT);

            controller.AddKeyBinding(new ReturnToTitleScreenCommand(), new NullCommand(), true, Keys.Escape, Keys.Back);
            controller.AddKeyBinding(new LambdaCommand(() => { CurrentlySelectedLevel++; }), new NullCommand(), true, Keys.Down);
            controller.AddKeyBinding(new LambdaCommand(() => { CurrentlySelectedLevel--; }), new NullCommand(), true, Keys.Up);
            controller.AddKeyBinding(new LambdaCommand(SelectLevel), new NullCommand(), true, Keys.Enter);

            BuildUI(font);
        }

        private void BuildUI(SpriteFont font)
        {
            UI.AddComponent(new HudCenteredText(font, TitleScreenHelper.TITLE_HEIGHT, TitleScreenHelper.SELECT_CUSTOM_LEVEL_TEXT, ViewportSize, 1));

            int x = (int)ViewportSize.X / 2 - TitleScreenHelper.LargeButton.WIDTH / 2;
            for (int i = 0; i < buttonCount; i++)
            {
                // Copied so each lambda captures its own slot number rather than the shared loop
                // variable.
                int id = i;
                // Clicking a slot first turns it into a level index through the current offset,
                // then loads that level.
                IHudButton levelNameButton = new TitleScreenButton(font, new Rectangle(x, 50 * i + 40, TitleScreenHelper.Buttons.WIDTH * 3, TitleScreenHelper.Buttons.HEIGHT), () => GetButtonText(id), () => GetButtonTexture(id), new LambdaCommand(() => { CurrentlySelectedLevel = id + levelSelectionOffset; SelectLevel(); }));
                UI.AddComponent(levelNameButton);
            }
        }

        private ITextureManager GetButtonTexture(int id)
        {
            // The highlighted button is the slot whose window position equals the selection minus
            // the offset.
            return id == CurrentlySelectedLevel - levelSelectionOffset ? TitleScreenFactory.Instance.SelectedButton : TitleScreenFactory.Instance.UnselectedButton;
        }
        
        private void SelectLevel()
        {
            if (levels.Length == 0)
            {
                return;
            }
            // The level must be loaded and built before the game state switches to the world that
            // plays it.
            Game1.Instance.Level = new FileLoadedLevel(levels[CurrentlySelectedLevel]);
            Game1.Instance.Level.LoadContent(Game1.Instance.Content);
            Game1.Instance.Level.BuildLevel();
            Game1.Instance.gameState = new ActiveWorld();
        }

        private string GetButtonText(int buttonID)
        {
            // The slot number plus the scroll offset gives the file index; only the file name,
            // without .xml, is shown.
            return Path.GetFileNameWithoutExtension(levels[buttonID + levelSelectionOffset]);
        }
    }
}
