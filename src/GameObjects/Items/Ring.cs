/*
 * Power-up that moves at the constant STANDARD_SPEED with a capped fall speed. Pickup scores for
 * player one, shows an eye warning on the HUD and schedules the warning's removal after
 * WARNING_LENGTH, then removes the ring and its light.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Factories;

namespace HuntForTheOneRing.GameObjects.Items
{
    class Ring : GenericItem
    {
        public Ring(ISprite sprite, Point position, Point hitboxSize) : base(sprite, position, hitboxSize, new Physics.ConstantXVelocityPhysicsManager(ItemUtility.ItemPhysics.STANDARD_SPEED))
        {
            PhysicsManager.SetYVelocityBounds(ItemUtility.ItemPhysics.RING_Y_VELOCITY_LIMIT);
        }

        public override void Pickup()
        {
            (new IncreasePlayerScore(ItemUtility.ItemScoring.POWERUP_SCORE, Game1.Instance.Players[PlayerIndex.One])).Execute();

            // Placed at half the viewport size; an 800x480 viewport gives (400, 240).
            IHudComponent warning = new EyeWarning(ForegroundArtFactory.Instance.CreateEyeTexture(), (0.5f * Game1.Instance.Level.Camera.ViewportSize).ToPoint());
            Game1.Instance.Level.Hud.AddComponent(warning);
            TimeHelper.Instance.DoActionAfterTime(() =>
            {
                Game1.Instance.Level.Hud.RemoveComponent(warning);
            }, HeadsUpDisplay.HudHelper.EyeWarning.WARNING_LENGTH);

            base.Pickup();
        }

        public override void BounceUp()
        {
            // Same force as the base BounceUp, but it also records that the ring has bounced.
            Bounced = true;
            PhysicsManager.ApplyForce(new Vector2(0, -30f));
        }

        public override void ChangeDirection() => base.ChangeDirection();
        public override void Update(GameTime gameTime) => base.Update(gameTime);
    }
}
