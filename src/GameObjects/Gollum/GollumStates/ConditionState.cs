/*
 * Base for the condition states: each holds its Gollum and a condition name, and that name's
 * ToString is the key Gollum uses to look up textures and hitbox sizes. By default a state does
 * nothing on upgrade or downgrade, allows crouching, forbids shooting, is neither dead nor in
 * transition, counts as big, and is drawn with a White tint.
 */
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    abstract class ConditionState : IGollumConditionState
    {
        protected enum GollumConditionStates { Small, Helmet, RockSling, Dead, HelmetTransition, RockSlingTransition, SmallTransition };
        protected Gollum Gollum;

        public Color Alpha { get; protected set; }
        protected GollumConditionStates Condition { get;}
        protected ConditionState(Gollum gollum, GollumConditionStates condition)
        {
            Gollum = gollum;
            Condition = condition;
            Alpha = Color.White;
        }

        public virtual void Upgrade() { }

        public virtual void Downgrade() { }

        public virtual bool CanCrouch() => true;

        public virtual bool CanShoot() => false;

        public virtual bool IsInTransition() => false;

        public virtual bool IsDead() =>  false;

        public virtual bool IsBig() => true;

        public virtual void Update(GameTime gameTime) { }

        public override string ToString() => Condition.ToString();
        
    }
}
