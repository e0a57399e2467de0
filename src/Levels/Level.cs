/*
 * Base for playable levels, driven by a level loader. BuildLevel creates the loader's selected
 * modules and runs their pre-build hooks, swaps in a real object manager sized to the level,
 * builds the HUD and one Gollum per player, registers everything loaded, then runs the post-build
 * hooks and restarts the countdown. Update counts the timer down, checks hurry and timeout, then
 * updates objects and modules in that order. UnloadContent swaps back to the do-nothing manager,
 * empties lights and modules and tells the loader to re-read the file on the next build.
 */
namespace HuntForTheOneRing.Levels
{
	using System.Collections.Generic;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;
	using Audio;
	using GameObjects.Gollum;
	using HeadsUpDisplay;
	using HeadsUpDisplay.HudComponents;
	using Collisions;
	using Factories;
	using Interfaces;
	using LevelLoading;
	
	internal abstract class Level : ILevelManager
	{
		/// <summary>
		/// Never assigned in this class, yet BuildLevel, LoadContent and UnloadContent all go
		/// through it, so a subclass must set it first.
		/// </summary>
		protected ILevelLoader LevelLoader;

		/// <summary>
		/// Filled in loader order by BuildLevel and emptied by UnloadContent; the post-build pass
		/// and Update walk it in that same order.
		/// </summary>
		protected IList<ILevelModule> modules;

		public ICamera Camera { get; set; }

		public IGameObjectManager GameObjectManager
		{
			get; protected set;
		}

		public ILightSourceManager LightSourceManager
		{
			get; protected set;
		}

		public IDarknessManager DarknessManager
		{
			get; set;
		}

		public IHud Hud
		{
			get; protected set;
		}

		public IDictionary<string, IDictionary<string, Point>> Sublevels
		{
			get; protected set;
		}

		public ILevelObject Flag
		{
			get; set;
		}

		public ILevelObject FlagPole
		{
			get; set;
		}

		public IBoss Boss
		{
			get; set;
		}

		public Color LevelBackgroundColor
		{
			get; protected set;
		}

		public string Name
		{
			get; protected set;
		}

		public bool HurryMode
		{
			get; private set;
		}

		public bool IsComplete
		{
			get; set;
		}

		private double timeLeft;

		public double TimeLeft
		{
			get
			{
				return timeLeft;
			}
			set
			{
				// Clamped into 0..TOTAL_TIME after narrowing to float, so a frame that overshoots
				// zero leaves exactly 0 rather than a negative remainder.
				timeLeft = MathHelper.Clamp((float) value, 0.0f, HudHelper.TOTAL_TIME);
			}
		}

		protected Level()
		{
			IsComplete = false;
			// Null managers let Draw and Update run harmlessly before BuildLevel; the light
			// manager reads Camera through a lambda, so a camera set later is still seen.
			GameObjectManager = new NullGameObjectManager();
			LightSourceManager = new Lights.LightSourceManager(() => Camera);
			DarknessManager = new Lights.NullDarknessManager();

			modules = new List<ILevelModule>();
		}

		public virtual void BuildLevel()
		{
			TimeHelper.Instance.Reset();

			foreach (string moduleName in LevelLoader.GetSelectedModules())
			{
				ILevelModule module = LevelModuleFactory.Instance.BuildModule(moduleName, this, LevelLoader);
				modules.Add(module);
				// Each module's pre-build hook runs right after the module is created, before this
				// build's object manager, HUD and players exist.
				module.PreLevelBuildLoad();
			}

			GameObjectManager = new HuntForTheOneRing.Level.GameObjectManager(new ComplexCollisionManager(LevelLoader.GetLevelSize()));

			Name = LevelLoader.GetLevelName();
			LevelBackgroundColor = LevelLoader.GetBackgroundColor();

			Hud = BuildHud(Game1.Instance.GameFont, Camera, Game1.Instance.Players[PlayerIndex.One]);
			GameObjectManager.Register(Hud);

			foreach (PlayerIndex playerIndex in Game1.Instance.Players.Keys)
			{
				// The start position is indexed by the player's ordinal, so player Two takes the
				// second player entry in the level file.
				IGollum gollum = Game1.Instance.Players[playerIndex].Gollum = GollumFactory.CreateSmallGollum(LevelLoader.GetPlayerStartPositions()[(int) playerIndex], playerIndex);
				GameObjectManager.Register(gollum);
			}

			Sublevels = LevelLoader.GetSublevels();

			// The first of these calls makes the loader parse the file; light sources among the
			// results also reach the light manager.
			object[] gameObjects = LevelLoader.GetGameObjects();
			RegisterAll(gameObjects, GameObjectManager, LightSourceManager);
			gameObjects = LevelLoader.GetLevelArt();
			RegisterAll(gameObjects, GameObjectManager, LightSourceManager);
			gameObjects = LevelLoader.GetTripwires();
			RegisterAll(gameObjects, GameObjectManager, LightSourceManager);

			foreach (ILevelModule module in modules)
			{
				module.PostLevelBuildLoad();
			}

			IsComplete = false;

			HurryMode = false;
			TimeLeft = HudHelper.TOTAL_TIME;

			AudioManager.Instance.PlayBackground("maintheme");
		}

		public void ConnectController(IController controller)
		{
			GameObjectManager.Register(controller);
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			GameObjectManager.DrawAll(spriteBatch);
		}

		public void LoadContent(ContentManager content)
		{
			LevelLoader.LoadContentFiles(content);
		}

		public void UnloadContent()
		{
			GameObjectManager = new NullGameObjectManager();
			LightSourceManager.Clear();
			modules.Clear();

			LevelLoader.ReloadLevel();

			HurryMode = false;
			IsComplete = false;
		}

		public virtual void Update(GameTime gameTime)
		{
			TimeLeft -= gameTime.ElapsedGameTime.TotalSeconds;

			CheckTime();

			GameObjectManager.Update(gameTime);

			foreach (ILevelModule module in modules)
			{
				module.Update(gameTime);
			}
		}

		protected virtual IHud BuildHud(SpriteFont font, ICamera camera, IPlayer player)
		{
			Hud hud = new Hud(camera);
			// Components sit at fractions of the view width, e.g. a fraction of 0.25 on an
			// 800-pixel view gives x = 200.
			float viewWidth = camera.ViewportSize.X;

			hud.AddComponent(new HudFishTally(font, new Point((int) (viewWidth * HudHelper.TALLY_POS), HudHelper.Y_MARGIN), player));
			// The timer gets a lambda, so it shows the live TimeLeft on every draw.
			hud.AddComponent(new HudTimer(font, new Point((int) (viewWidth * HudHelper.TIMER_POS), HudHelper.Y_MARGIN), () => TimeLeft));
			hud.AddComponent(new HudPlayerScore(font, new Point((int) (viewWidth * HudHelper.SCORE_POS), HudHelper.Y_MARGIN), player));
			hud.AddComponent(new HudLevel(font, new Point((int) (viewWidth * HudHelper.LEVEL_NAME_POS), HudHelper.Y_MARGIN)));

			return hud;
		}

		private void CheckTime()
		{
			// Fires once per build, because HurryMode only goes back to false in BuildLevel and
			// UnloadContent.
			if (!HurryMode && timeLeft < HudHelper.HURRY_TIME)
			{
				HurryMode = true;
				AudioManager.Instance.SwitchToHurryBackground();
			}

			// InstaKill is called on every frame while the time is zero and the level is not
			// complete.
			if (timeLeft <= 0.0 && !IsComplete)
			{
				Game1.Instance.Players[PlayerIndex.One].Gollum.InstaKill();
			}
		}

		private static void RegisterAll(object[] observables, IObserver<object> observer, IObserver<ILightSource> lightObserver)
		{
			foreach (object observable in observables)
			{
				observer.Register(observable);

				if (observable is ILightSource)
				{
					lightObserver.Register((ILightSource) observable);
				}
			}
		}
	}
}
