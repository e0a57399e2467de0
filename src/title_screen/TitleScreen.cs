/*
 * Main menu with four stacked buttons: Normal, Nightmare, Settings and Quit. Up and Down move a
 * wrapping selection, and Space or Enter presses the selected button. The selected index also
 * chooses which background region is drawn behind the menu. Each Update copies
 * CameraHelper.DEFAULT_ZOOM into the camera, so a zoom saved by Settings applies here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using HuntForTheOneRing.Cameras;
using HuntForTheOneRing.Commands.LevelCommands;
using HuntForTheOneRing.Commands.SpecialCommand;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.TitleScreen
{
    internal class TitleScreen : AbstractTitleGameState
    {
        private int currentButton;
        private IHudButton[] buttons;

        private int CurrentlySelectedButton
        {
            get { return currentButton; }
            // Wraps in both directions; it needs buttons to be built first.
            set { currentButton = (value + buttons.Length) % buttons.Length; }
        }

        public TitleScreen(SpriteFont font, GraphicsDevice graphics, ContentManager content, GraphicsDeviceManager graphicsDeviceManager) : base(graphics)
        {
            controller.AddKeyBinding(new LambdaCommand(() => { CurrentlySelectedButton++; }), new NullCommand(), true, Keys.Down);
            controller.AddKeyBinding(new LambdaCommand(() => { CurrentlySelectedButton--; }), new NullCommand(), true, Keys.Up);
            controller.AddKeyBinding(new LambdaCommand(PressButton), new NullCommand(), true, Keys.Space, Keys.Enter);
            
            BuildUI(font, content, graphicsDeviceManager);
            // Must run after BuildUI, because before that buttons is null and the setter would
            // fail.
            CurrentlySelectedButton = 0;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
           
            // Applied after base.Update on every frame, so a zoom saved by Settings takes effect.
            camera.Zoom = CameraHelper.DEFAULT_ZOOM;
        }

        protected override void GameStateSpecificDraw(SpriteBatch spriteBatch)
        {
            ITextureManager background = TitleScreenFactory.Instance.Backgrounds;
            // The selected button index picks the background source region, which is stretched
            // over the whole viewport.
            spriteBatch.Draw(background.Texture, new Rectangle(Point.Zero, ViewportSize.ToPoint()), background.GetSourceRectangle(CurrentlySelectedButton), Color.White);
        }

        private void BuildUI(SpriteFont font, ContentManager content, GraphicsDeviceManager graphicsDeviceManager)
        {
            UI.AddComponent(new HudCenteredText(font, TitleScreenHelper.TITLE_HEIGHT, "Hunt for the One Ring", ViewportSize, 1));

            // Array order fixes each button's position, selection index and background region.
            Tuple<string, ICommand>[] commands =
            {
                new Tuple<string, ICommand>("Normal", new PlayLevelCommand(@"Content\Levels\world-1-1.xml", content)),
                new Tuple<string, ICommand>("Nightmare", new PlayLevelCommand(@"Content\Levels\nightmare-world-1-1.xml", content)),
                new Tuple<string, ICommand>("Settings", new LambdaCommand(() => { Game1.Instance.gameState = new Settings(font, graphics, graphicsDeviceManager); })),
                new Tuple<string, ICommand>("Quit", new LambdaCommand(() => { Game1.Instance.Exit(); })),
            };

            buttons = new IHudButton[commands.Length];
            // 56 is half of the 112-pixel default button width, which centres the column; rows are
            // 50 pixels apart, starting at y 40.
            int x = (int)ViewportSize.X / 2 - 56;
            for (int i = 0; i < commands.Length; i++)
            {
                int id = i;
                IHudButton button = new TitleScreenButton(font, new Point(x, 50 * i + 40), commands[i].Item1, () => GetButtonTexture(id), commands[i].Item2);
                buttons[i] = button;
                UI.AddComponent(button);
            }
        }

        private ITextureManager GetButtonTexture(int id)
        {
            return id == CurrentlySelectedButton ? TitleScreenFactory.Instance.SelectedButton : TitleScreenFactory.Instance.UnselectedButton;
        }

        private void PressButton()
        {
            // currentButton is always in range because every write goes through the wrapping
            // setter.
            buttons[currentButton].Press();
        }
    }
}
