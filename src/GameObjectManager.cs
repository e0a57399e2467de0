/*
 * Keeps game objects in priority-ordered draw and update lists and feeds collidables to an
 * ICollisionManager. Register places an object by the first mapped interface it implements and
 * adds it at once to the draw and update lists, while collidable additions and all removals are
 * queued. DrawAll applies queued draw removals before drawing. Update counts down timed removals,
 * applies queued update removals, updates everything, then flushes collidable adds and removals
 * before running collision detection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using IDrawable = HuntForTheOneRing.Interfaces.IDrawable;

namespace HuntForTheOneRing.Level
{
    internal class GameObjectManager : IGameObjectManager, IUpdatable, Interfaces.IObserver<object>
    {
        // Why all of the enums here? It's for simplicity... if we need to change priorities
        // in the long run, regardless of how many places they are used, we can change
        // the scalars of the enums, instead of the numbers in down-the-line classes.
        // A sort of refactoring for the finite number of cases we thought up.
        private enum DrawPriority : int
        {
            /// <summary>
            /// Draw levels are enumerated from lowest to highest, so none (0) draws first and hud
            /// (7) draws last, on top of darkness.
            /// </summary>
            none,
            background,
            midground,
            blocks,
            foreground,
            preforeground,
            darkness,
            hud
        }

        private enum UpdatePriority : int
        {
            /// <summary>
            /// Updates run in ascending order, so controllers (4) update after gollum and the
            /// enemies each frame.
            /// </summary>
            none,
            generic,
            gollum,
            enemy,
            controller
        }

        private readonly ICollisionManager collisionManager;

        private readonly IPriorityList<IDrawable> drawList;
        private readonly IDictionary<Type, Tuple<DrawPriority, UpdatePriority>> priorityMappings;
        /// <summary>
        /// Pending removals, with one queue per role, drained by RemoveFromLists at fixed points in
        /// DrawAll and Update.
        /// </summary>
        private readonly IDictionary<Type, IList<object>> removeList;
        private readonly IList<ICollidable> collidableAddList;
        private readonly IPriorityList<IUpdatable> updateList;
        /// <summary>
        /// Seconds left before each object is unregistered, keyed by the object itself.
        /// </summary>
        private readonly IDictionary<object, double> removeInTimeList;

        public GameObjectManager(ICollisionManager collisionManager)
        {
            this.collisionManager = collisionManager;
            // The enum sizes bound the lists: 8 draw names and 5 update names become the
            // maxPriority of each BoundedPriorityList.
            int drawPriorities = Enum.GetNames(typeof(DrawPriority)).Length;
            int updatePriorities = Enum.GetNames(typeof(UpdatePriority)).Length;

            drawList = new BoundedPriorityList<IDrawable>(drawPriorities);
            updateList = new BoundedPriorityList<IUpdatable>(updatePriorities);

            priorityMappings = new Dictionary<Type, Tuple<DrawPriority, UpdatePriority>>
            {
                {
                    typeof(IPipe),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.preforeground, UpdatePriority.generic)
                },
                {
                    typeof(IEnemy),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.foreground, UpdatePriority.enemy)
                },
                {
                    typeof(IBlock),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.blocks, UpdatePriority.generic)
                },
                {
                    typeof(IGollum),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.foreground, UpdatePriority.gollum)
                },
                {
                    typeof(ILevelArt),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.background, UpdatePriority.generic)
                },
                {
                    typeof(IController),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.none, UpdatePriority.controller)
                },
                {
                    typeof(IItem),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.midground, UpdatePriority.generic)
                },
                {
                    typeof(IProjectile),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.foreground, UpdatePriority.generic)
                },
                {
                    typeof(IHud),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.hud, UpdatePriority.generic)
                },
                {
                    typeof(IHudComponent),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.hud, UpdatePriority.generic)
                },
                {
                    typeof(ILevelObject),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.midground, UpdatePriority.generic)
                },
                {
                    typeof(IDarknessManager),
                    new Tuple<DrawPriority, UpdatePriority>(DrawPriority.darkness, UpdatePriority.generic)
                }
            };

            removeList = new Dictionary<Type, IList<object>>
            {
                {typeof(IDrawable), new List<object>()},
                {typeof(IUpdatable), new List<object>()},
                {typeof(ICollidable), new List<object>()}
            };

            collidableAddList = new List<ICollidable>();
            removeInTimeList = new Dictionary<object, double>();
        }

        public void DrawAll(SpriteBatch spriteBatch)
        {
            // Drawables unregistered since the last draw are dropped before enumerating, so none
            // of them is drawn.
            RemoveFromLists(typeof(IDrawable), (item) => drawList.Remove((IDrawable) item));

            foreach (IDrawable entry in drawList)
            {
                entry.Draw(spriteBatch);
            }
        }

        public void Register(object observable)
        {
            UpdatePriority updatePriority = UpdatePriority.none;
            DrawPriority drawPriority = DrawPriority.none;
            Type observableType = observable.GetType();
            // The first mapped interface found while enumerating the dictionary decides both
            // levels, and an object matching none keeps none (0) for both. For example, an IEnemy
            // goes to draw level 4 and update level 3.
            foreach (Type type in priorityMappings.Keys)
            {
                if (type.IsAssignableFrom(observableType))
                {
                    Tuple<DrawPriority, UpdatePriority> val = priorityMappings[type];
                    drawPriority = val.Item1;
                    updatePriority = val.Item2;
                    break;
                }
            }

            if (observable is IUpdatable)
            {
                updateList.Add((int) updatePriority, (IUpdatable) observable);
            }

            if (observable is IDrawable)
            {
                drawList.Add((int) drawPriority, (IDrawable) observable);
            }

            // Collidables are only queued here and reach the collision manager at the next Update.
            if (observable is ICollidable)
            {
                collidableAddList.Add((ICollidable) observable);
            }
        }

        public void Unregister(object observable)
        {
            // Unregister never touches the lists directly. Each role's queue is applied later, so
            // an object can call this while it is being updated or drawn without changing a list
            // mid-enumeration.
            if (observable is IUpdatable)
            {
                removeList[typeof(IUpdatable)].Add(observable);
            }

            if (observable is IDrawable)
            {
                removeList[typeof(IDrawable)].Add(observable);
            }

            if (observable is ICollidable)
            {
                removeList[typeof(ICollidable)].Add(observable);
            }
        }

        public void UnregisterAfterTime(object observable, double seconds)
        {
            // Dictionary.Add throws if the same object is already waiting for timed removal.
            removeInTimeList.Add(observable, seconds);
        }

        public void Update(GameTime gameTime)
        {
            // The keys are copied first because entries are changed and removed inside the loop.
            // With 0.5 s left and 1/30 s frames, the object is queued for removal around the
            // fifteenth frame.
            foreach (object removable in new List<object>(removeInTimeList.Keys))
            {
                removeInTimeList[removable] -= gameTime.ElapsedGameTime.TotalSeconds;
                if (removeInTimeList[removable] <= 0)
                {
                    removeInTimeList.Remove(removable);
                    // This only queues the object. Its update and collidable removals apply later
                    // in this same Update, and its draw removal at the next DrawAll.
                    Unregister(removable);
                }
            }

            RemoveFromLists(typeof(IUpdatable), (item) => updateList.Remove((IUpdatable) item));
            foreach (IUpdatable entry in updateList)
            {
                entry.Update(gameTime);
            }

            // Adds run before the collidable removals, so an object registered and unregistered in
            // the same frame is added and then removed again before detection.
            while (collidableAddList.Count > 0)
            {
                collisionManager.AddCollidable(collidableAddList[0]);
                collidableAddList.RemoveAt(0);
            }
            RemoveFromLists(typeof(ICollidable), (item) => collisionManager.RemoveCollidable((ICollidable) item));

            // Detection runs after all of this frame's updates and list changes.
            collisionManager.DetectCollisions();
        }

        private void RemoveFromLists(Type removeType, Func<object, bool> lambda)
        {
            IList<object> removeItemList = removeList[removeType];
            // Only the items queued when the call starts are processed, and anything queued during
            // a removal callback waits for the next call. The callback's bool result is ignored.
            int leftToRemove = removeItemList.Count;
            while (leftToRemove-- > 0)
            {
                lambda(removeItemList[0]); // execute remove command on object
                removeItemList.RemoveAt(0); // remove item from queue
            }
        }
    }
}
