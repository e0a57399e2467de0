/*
 * Cuts the title screen's button and background texture managers out of a single "TitleScreen"
 * texture when LoadContent runs. The three properties stay null until then.
 */
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.TitleScreen;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using static HuntForTheOneRing.TextureManagement.TextureManagerFactory;

namespace HuntForTheOneRing.Factories {
    class TitleScreenFactory {
        private static readonly TitleScreenFactory instance = new TitleScreenFactory();
        public static TitleScreenFactory Instance { get { return instance;  } }

        public ITextureManager UnselectedButton { get; private set; }
        public ITextureManager SelectedButton { get; private set; }
        public ITextureManager Backgrounds { get; private set; }

        public void LoadContent(ContentManager content) {
            // Loading through the content manager needs a "TitleScreen" asset in the content
            // pipeline.
            Texture2D source = content.Load<Texture2D>("TitleScreen");
            // Each manager takes its bounds, column and row values from the matching
            // TitleScreenHelper entry, all over the same source texture.
            UnselectedButton = CreateManager(source, TitleScreenHelper.UnselectedButton.BOUNDS, TitleScreenHelper.UnselectedButton.COL, TitleScreenHelper.UnselectedButton.ROW, false);
            SelectedButton = CreateManager(source, TitleScreenHelper.SelectedButton.BOUNDS, TitleScreenHelper.SelectedButton.COL, TitleScreenHelper.SelectedButton.ROW, false);
            Backgrounds = CreateManager(source, TitleScreenHelper.Backgrounds.BOUNDS, TitleScreenHelper.Backgrounds.COL, TitleScreenHelper.Backgrounds.ROW, false);
        }
    }
}
