using System;
using System.Collections.Generic;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing
{
    /// Delays events in the game.
    internal class TimeHelper : IUpdatable
    {
        private static readonly TimeHelper instance = new TimeHelper();

        private readonly Queue<Tuple<Action, double>> actionInTimeList;

        /// <value>The singleton instance of TimeHelper.</value>
        public static TimeHelper Instance => instance;

        private TimeHelper()
        {
            actionInTimeList = new Queue<Tuple<Action, double>>();
        }

        /// Updates TimeHelper.
        /// <param name="gameTime">The current time in the game.</param>
        public void Update(GameTime gameTime)
        {
            // The count is taken first, so actions queued by running actions wait until the next
            // Update, and each entry is visited once per call.
            int length = actionInTimeList.Count;
            for (int i = 0; i < length; i++)
            {
                Tuple<Action, double> actionInTime = actionInTimeList.Dequeue();
                // Times are seconds of game time. An action fires on the first update that brings
                // its remainder to zero or below, so it can run up to one frame late. Pending
                // actions keep their order.
                double remainingTime = actionInTime.Item2 - gameTime.ElapsedGameTime.TotalSeconds;
                if (remainingTime <= 0)
                {
                    actionInTime.Item1();
                }
                else
                {
                    actionInTimeList.Enqueue(new Tuple<Action, double>(actionInTime.Item1, remainingTime));
                }
            }
        }

        /// Executes the supplied action after the supplied time.
        /// <param name="action">The action to execute at a future time.</param>
        /// <param name="time">The time to execute the action.</param>
        public void DoActionAfterTime(Action action, double time)
        {
            actionInTimeList.Enqueue(new Tuple<Action, double>(action, time));
        }

        /// Resets the TimeHelper.
        public void Reset()
        {
            actionInTimeList.Clear();
        }
    }
}
