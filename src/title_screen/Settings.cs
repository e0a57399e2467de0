/*
 * Settings screen for rebinding six controls, choosing a volume step and a screen size, opening
 * the custom level screen, or saving and exiting. Every selectable button sits in
 * indexableHudElements, and currentHudElement indexes it. Up and Down move the selection. Left and
 * Right change volume or screen size when one of those is selected and otherwise move the
 * selection. Enter presses the selected button. Pressing a control button sets keyChangeRequest,
 * and Update then stops running commands until a new key is pressed. Changes take effect only in
 * SaveSettings, which runs on leaving through Escape, Back, Save and Exit or the custom level
 * button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Cameras;
using HuntForTheOneRing.Commands.LevelCommands;
using HuntForTheOneRing.Commands.SpecialCommand;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.TitleScreen
{
    internal class Settings : AbstractTitleGameState
    {
        /// <summary>
        /// Shared by the Escape/Back binding and the Save and Exit button, so both paths save
        /// before leaving.
        /// </summary>
        private readonly ICommand returnToTitleScreen;

        /// <summary>
        /// Parallel to defaultControls: controls[i] is the key now bound to the action whose
        /// default key is defaultControls[i].
        /// </summary>
        private readonly Keys[] controls;

        private readonly GraphicsDeviceManager graphicsDeviceManager;
        private readonly SpriteFont font;

        /// <summary>
        /// Order is the six control buttons (0-5), then volume (6), screen size (7), custom level
        /// (8) and save and exit (9).
        /// </summary>
        private IList<IHudComponent> indexableHudElements;
        private int currentHudElement;

        /// <summary>
        /// Index into controls that is waiting for a new key, or KEY_CHANGE_DEFAULT when no
        /// rebinding is pending.
        /// </summary>
        private int keyChangeRequest;
        /// <summary>
        /// Keys held on the previous frame, compared against the current frame to find a newly
        /// pressed key.
        /// </summary>
        private Keys[] previouslyPressedKeys;

        /// <summary>
        /// Index into TitleScreenHelper.SCREEN_SIZES; SaveSettings turns it into back buffer
        /// dimensions and the camera zoom.
        /// </summary>
        private int screenSizeIndex;
        private int sizeButtonIdentifier;

        /// <summary>
        /// Volume step from 0 to INDEXABLE_VOLUMES.
        /// </summary>
        private int volume;
        private int volumeButtonIdentifier;

        private int CurrentlySelectedHudElement
        {
            get { return currentHudElement; }
            // Wraps: -1 becomes Count - 1 (9) and Count becomes 0.
            set { currentHudElement = (value + indexableHudElements.Count) % indexableHudElements.Count; }
        }
        private int ScreenSizeIndex
        {
            get { return screenSizeIndex; }
            // Wraps over the seven sizes, 0 to 6.
            set { screenSizeIndex = (value + TitleScreenHelper.SCREEN_SIZES.Length) % TitleScreenHelper.SCREEN_SIZES.Length; }
        }
        private int Volume
        {
            get { return volume; }
            // Eleven values, 0 to 10: 11 wraps to 0 and -1 wraps to 10.
            set { volume = (value + TitleScreenHelper.INDEXABLE_VOLUMES + 1) % (TitleScreenHelper.INDEXABLE_VOLUMES + 1); }
        }

        /// <summary>
        /// Default keys used as the identities of the actions in GameConfig; their order matches
        /// SMALL_BUTTONS (Jump, Run, Pause, Left, Right, Crouch).
        /// </summary>
        private static readonly Keys[] defaultControls =
        {
            Keys.Z,
            Keys.X,
            Keys.Escape,
            Keys.Left,
            Keys.Right,
            Keys.Down
        };

        public Settings(SpriteFont font, GraphicsDevice graphics, GraphicsDeviceManager graphicsDeviceManager) : base(graphics)
        {
            returnToTitleScreen = new LambdaCommand(ReturnToTitleScreen);
            currentHudElement = 0;
            keyChangeRequest = TitleScreenHelper.KEY_CHANGE_DEFAULT;
            // Maps the current sound volume onto the 0 to INDEXABLE_VOLUMES step range.
            volume = (int) Math.Ceiling(GameSounds.VOLUME * TitleScreenHelper.INDEXABLE_VOLUMES / GameSounds.MAX_VOLUME);
            // Inverse of the width formula in SaveSettings: a width of 800 gives 800 / (5 * 80) -
            // 1 = 1, and SCREEN_SIZES[1] = 160 gives back 800.
            screenSizeIndex = graphicsDeviceManager.PreferredBackBufferWidth / (TitleScreenHelper.ASPECT_RATIO_WIDTH * TitleScreenHelper.SCREEN_SIZES[0]) - 1;
            // Snapshot taken now so that keys already held when the screen opens are not read as a
            // new key choice.
            previouslyPressedKeys = Keyboard.GetState().GetPressedKeys();

            controls = new Keys[defaultControls.Length];
            this.graphicsDeviceManager = graphicsDeviceManager;
            this.font = font;

            for (int i = 0; i < defaultControls.Length; i++)
            {
                // Looks up the key currently bound to each action through that action's default
                // key.
                controls[i] = GameConfig.Instance.GetKeyBoundTo(defaultControls[i]);
            }

            controller.AddKeyBinding(returnToTitleScreen, new NullCommand(), true, Keys.Escape, Keys.Back);
            controller.AddKeyBinding(new LambdaCommand(() => { CurrentlySelectedHudElement++; }), new NullCommand(), true, Keys.Down);
            controller.AddKeyBinding(new LambdaCommand(() => { CurrentlySelectedHudElement--; }), new NullCommand(), true, Keys.Up);
            controller.AddKeyBinding(new LambdaCommand(() => { SmartAdjuster(-1); }), new NullCommand(), true, Keys.Left);
            controller.AddKeyBinding(new LambdaCommand(() => { SmartAdjuster(1); }), new NullCommand(), true, Keys.Right);
            controller.AddKeyBinding(new LambdaCommand(PressButton), new NullCommand(), true, Keys.Enter);

            BuildUI();
        }

        public override void Update(GameTime gameTime)
        {
            Keys[] keysPressed = Keyboard.GetState().GetPressedKeys();

            // While a rebinding is pending, the normal key commands are skipped so the chosen key
            // cannot also move the selection or leave the screen.
            if (keyChangeRequest != TitleScreenHelper.KEY_CHANGE_DEFAULT)
            {
                // A key counts as new only when more keys are down than on the last frame.
                // Removing last frame's keys leaves the new ones, and the first of them is used.
                if (keysPressed.Length > previouslyPressedKeys.Length)
                {
                    List<Keys> result = new List<Keys>(keysPressed);
                    foreach (Keys previouslyPressedKey in previouslyPressedKeys)
                    {
                        result.Remove(previouslyPressedKey);
                    }

                    // A key already bound to any action, or Enter, is refused. In either case the
                    // request ends, so the player must press the button again to retry.
                    if (Array.IndexOf(controls, result[0]) < 0 && result[0] != Keys.Enter)
                    {
                        controls[keyChangeRequest] = result[0];
                    }
                    keyChangeRequest = TitleScreenHelper.KEY_CHANGE_DEFAULT;
                }
                foreach (IController controller in Controllers)
                {
                    controller.UpdateWithoutActivating();
                }
            }
            else
            {
                base.Update(gameTime);
            }
            // Updated in both branches so the next frame compares against this one.
            previouslyPressedKeys = keysPressed;
        }

        private void BuildUI()
        {
            UI.AddComponent(new HudCenteredText(font, TitleScreenHelper.TITLE_HEIGHT, TitleScreenHelper.ButtonNames.SETTINGS, ViewportSize, 1));
           
            int middle = (int) ViewportSize.X / 2;
            // Small control buttons are half as wide as the large buttons.
            Point smallSize = new Point(TitleScreenHelper.LargeButton.WIDTH / 2, TitleScreenHelper.LargeButton.HEIGHT);

            // Left column rows first, then right column rows; index i is the position of
            // SMALL_BUTTONS[i].
            Point[] positions =
            {
                new Point(TitleScreenHelper.Buttons.SMALL_PADDING, TitleScreenHelper.Buttons.SMALL_BUTTON_HEIGHT_1),
                new Point(TitleScreenHelper.Buttons.SMALL_PADDING, TitleScreenHelper.Buttons.SMALL_BUTTON_HEIGHT_2),
                new Point(TitleScreenHelper.Buttons.SMALL_PADDING, TitleScreenHelper.Buttons.SMALL_BUTTON_HEIGHT_3),
                new Point(middle + TitleScreenHelper.Buttons.SMALL_PADDING, TitleScreenHelper.Buttons.SMALL_BUTTON_HEIGHT_1),
                new Point(middle + TitleScreenHelper.Buttons.SMALL_PADDING, TitleScreenHelper.Buttons.SMALL_BUTTON_HEIGHT_2),
                new Point(middle + TitleScreenHelper.Buttons.SMALL_PADDING, TitleScreenHelper.Buttons.SMALL_BUTTON_HEIGHT_3),
            };

            indexableHudElements = new List<IHudComponent>();

            for (int i = 0; i < TitleScreenHelper.SMALL_BUTTONS.Length; i++)
            {
                string prefix = TitleScreenHelper.SMALL_BUTTONS[i] + " ";
                int id = i;
                // The label reads controls[id] on each update, so it shows a new binding at once;
                // pressing the button starts rebinding that action.
                indexableHudElements.Add(new TitleScreenButton(font, new Rectangle(positions[id], smallSize), () => $"{prefix}{controls[id]}", () => GetButtonTexture(id), new LambdaCommand(() => { ChangeKey(id); })));
            }

            int x = middle - TitleScreenHelper.LargeButton.WIDTH / 2;
            // Volume button
            {
                // Each identifier must equal the button's position in indexableHudElements,
                // because GetButtonTexture and SmartAdjuster compare it with currentHudElement.
                // The volume button is 6.
                volumeButtonIdentifier = TitleScreenHelper.SMALL_BUTTONS.Length;
                // Pressing does nothing; the value changes only through Left and Right in
                // SmartAdjuster.
                indexableHudElements.Add(new TitleScreenButton(font, new Rectangle(new Point(x, TitleScreenHelper.LargeButton.Y_1), TitleScreenHelper.LargeButton.SIZE), () => string.Format(TitleScreenHelper.VOLUME_BUTTON_TEXT, Volume), () => GetButtonTexture(volumeButtonIdentifier), new NullCommand()));
            }

            // Screen size button
            {
                sizeButtonIdentifier = volumeButtonIdentifier + 1;
                // Shows the aspect ratio times the size, for example 800 x 480 at index 1.
                indexableHudElements.Add(new TitleScreenButton(font, new Rectangle(new Point(x, TitleScreenHelper.LargeButton.Y_2), TitleScreenHelper.LargeButton.SIZE), () => string.Format(TitleScreenHelper.SCREEN_SIZE_BUTTON_TEXT, TitleScreenHelper.ASPECT_RATIO_WIDTH * TitleScreenHelper.SCREEN_SIZES[ScreenSizeIndex], TitleScreenHelper.ASPECT_RATIO_HEIGHT * TitleScreenHelper.SCREEN_SIZES[ScreenSizeIndex]), () => GetButtonTexture(sizeButtonIdentifier), new NullCommand()));
            }

            // Custom level button
            {
                int customLevelID = sizeButtonIdentifier + 1;
                // Sits at index 8, directly after the screen size button.
                indexableHudElements.Add(new TitleScreenButton(font, new Rectangle(new Point(x, TitleScreenHelper.LargeButton.Y_3), TitleScreenHelper.LargeButton.SIZE), TitleScreenHelper.CUSTOM_LEVEL_TEXT, () => GetButtonTexture(customLevelID), new LambdaCommand(LoadCustomLevelScreen)));
            }

            // Save and Exit button
            {
                int exitId = sizeButtonIdentifier + 2;
                // Index 9, the last element.
                indexableHudElements.Add(new TitleScreenButton(font, new Rectangle(new Point(x, TitleScreenHelper.LargeButton.Y_4), TitleScreenHelper.LargeButton.SIZE), TitleScreenHelper.SAVE_EXIT_BUTTON_TEXT, () => GetButtonTexture(exitId), returnToTitleScreen));
            }

            // Added in list order, so the drawn buttons and their indices line up.
            foreach (IHudComponent hud in indexableHudElements)
            {
                UI.AddComponent(hud);
            }
        }

        private ITextureManager GetButtonTexture(int id)
        {
            return id == CurrentlySelectedHudElement ? TitleScreenFactory.Instance.SelectedButton : TitleScreenFactory.Instance.UnselectedButton;
        }

        private void SmartAdjuster(int amount)
        {
            if (currentHudElement == sizeButtonIdentifier)
            {
                ScreenSizeIndex += amount;
            }
            else if (currentHudElement == volumeButtonIdentifier)
            {
                Volume += amount;
            }
            else if (indexableHudElements[currentHudElement] is IHudButton)
            {
                CurrentlySelectedHudElement += amount;
            }
        }

        private void PressButton()
        {
            if (indexableHudElements[currentHudElement] is IHudButton)
            {
                (indexableHudElements[currentHudElement] as IHudButton).Press();
            }
        }

        private void ChangeKey(int id)
        {
            // Only records the request; Update captures the key on a later frame.
            keyChangeRequest = id;
        }

        private void ReturnToTitleScreen()
        {
            // Settings are applied before the state changes, so the title screen sees the new zoom
            // and volume.
            SaveSettings();
            new ReturnToTitleScreenCommand().Execute();
        }

        private void LoadCustomLevelScreen()
        {
            SaveSettings();
            Game1.Instance.gameState = new CustomLevelSelectionScreen(font, graphics);
        }

        private void SaveSettings()
        {
            IDictionary<Keys, Keys> bindings = new Dictionary<Keys, Keys>();
            // Keyed by default key so GameConfig can map each action's default key to its new key;
            // the two arrays have the same length.
            for (int i = 0; i < controls.Length; i++)
                bindings.Add(defaultControls[i], controls[i]);

            GameConfig.Instance.SetKeyBindings(bindings);

            // Zoom is the size index plus one, for example 2 at 800 x 480; TitleScreen.Update
            // applies it to its camera.
            CameraHelper.DEFAULT_ZOOM = screenSizeIndex + 1;
            graphicsDeviceManager.PreferredBackBufferWidth = TitleScreenHelper.ASPECT_RATIO_WIDTH * TitleScreenHelper.SCREEN_SIZES[screenSizeIndex];
            graphicsDeviceManager.PreferredBackBufferHeight = TitleScreenHelper.ASPECT_RATIO_HEIGHT * TitleScreenHelper.SCREEN_SIZES[screenSizeIndex];
            // Both preferred dimensions must be set before ApplyChanges, which resizes the back
            // buffer once.
            graphicsDeviceManager.ApplyChanges();

            // Converts the step back into the sound volume range, so step 10 gives MAX_VOLUME.
            GameSounds.VOLUME = Volume * GameSounds.MAX_VOLUME / TitleScreenHelper.INDEXABLE_VOLUMES;
            AudioManager.SetVolume(GameSounds.VOLUME);
        }
    }
}
