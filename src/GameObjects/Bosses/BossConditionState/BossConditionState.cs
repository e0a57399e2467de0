/*
 * Base condition state holding its boss and a condition tag; transitions replace the boss's
 * condition state, and ToString yields the tag name used for sprite and hitbox lookups.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    abstract class BossConditionState : IBossConditionState
    {
        protected Boss Boss;
        protected enum BossCondStates
        {
            Alive,
            Special,
            Dead,
            Hurt
        }

        protected BossCondStates Condition { get; }

        protected BossConditionState(Boss boss, BossCondStates state)
        {
            Boss = boss;

            Condition = state;

        }

        public virtual bool IsNormal()
        {
            return false;
        }

        public virtual void GetHurt()
        {
            // Only states reporting IsNormal can be hurt; the base returns false, so hurt, special
            // and dead states ignore hits.
            if (IsNormal())
            {
                Boss.BossConditionState = new HurtBoss(Boss);
            }
        }

        public virtual void SpecialPower()
        {
            // Unlike GetHurt, entering the special state has no precondition.
            Boss.BossConditionState = new SpecialBoss(Boss);
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public override string ToString()
        {
            return Condition.ToString();
        }
    }
}
