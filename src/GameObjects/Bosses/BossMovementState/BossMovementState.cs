/*
 * Base of the boss's four-state movement machine: halted or moving, facing left or right. Each
 * transition assigns a new state object to the boss, whose setter refreshes the sprite and hitbox.
 * ToString returns the state name, which serves as the lookup key.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Bosses.BossMovementState
{
    abstract class BossMovementState : IBossMovementState
    {
        public Boss Boss;

        protected enum BossMoveState
        {
            LeftHalt,
            RightHalt,
            LeftMoving,
            RightMoving
        }

        protected BossMoveState Movement { get; }

        protected BossMovementState(Boss boss, BossMoveState state)
        {
            Boss = boss;

            Movement = state;

        }

        public virtual bool IsLookingRight()
        {
            return false;
        }

        public abstract void ChangeDirection();

        public abstract void Halt();

        public abstract void Move();

        /// <summary>
        /// HaltLeft, HaltRight, MoveLeft and MoveRight go straight to the named state, whatever the
        /// current one is.
        /// </summary>
        public void HaltLeft()
        {
            Boss.BossMovementState = new BossHaltedLeft(Boss);
        }

        public void HaltRight()
        {
            Boss.BossMovementState = new BossHaltedRight(Boss);
        }

        public void MoveLeft()
        {
            Boss.BossMovementState = new BossMovingLeft(Boss);
        }

        public void MoveRight()
        {
            Boss.BossMovementState = new BossMovingRight(Boss);
        }

        public void Update(GameTime gameTime)
        {
            
        }

        public override string ToString()
        {
            return Movement.ToString();
        }
    }
}
