/*
 * Transition into the rock-sling condition that plays a power-up sound and cycles the tint through
 * five colors, one step per frame, until the base transition ends.
 */
using HuntForTheOneRing.Audio;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates
{
    class RockSlingTransitionState : TransitionConditionState
    {
        int colorIndex;

        private readonly Color[] colors = new Color[] { Color.Magenta, Color.Aqua, Color.Black, Color.Transparent, Color.Green };

        public RockSlingTransitionState(Gollum gollum) : base(gollum, GollumConditionStates.RockSlingTransition, new RockSlingGollumState(gollum))
        {
            colorIndex = 0;

            AudioManager.Instance.PlayBark("powerup");
        }

        public override void Update(GameTime gameTime)
        {
            // The index starts at 0, so the first frame shows Aqua; after Green it wraps back to
            // Magenta.
            colorIndex = (colorIndex + 1) % colors.Length;
            Alpha = colors[colorIndex];
            base.Update(gameTime);
        }
    }
}
