/*
 * Finds overlapping hitboxes and hands each overlapping pair, with a contact direction, to a
 * CollisionResponder. Stationary collidables are filed once into a grid of 32-unit chunks by their
 * hitbox center, and all others go in a flat list. DetectCollisions tests each dynamic collidable
 * against the stationary ones in the chunks around it, then tests dynamic pairs that lie within
 * two chunks of each other. A stationary entry is never re-filed, so RemoveCollidable looks for it
 * only in the chunk its current center maps to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Chunks = HuntForTheOneRing.Collisions.CollisionConstants.Chunks;

namespace HuntForTheOneRing.Collisions
{




    /// <summary>
    /// CollisionManager that sorts stationary collidables into a grid of chunks
    /// and checks dynamic collidables against the chunks near them.
    /// </summary>
    class ComplexCollisionManager: ICollisionManager
    {
        /// <summary>
        /// Grid of chunk lists; a chunk coordinate c is stored at index c + 1 on each axis.
        /// </summary>
        readonly IList<ICollidable>[,] chunks;
        readonly IList<ICollidable> dynamicCollidables;
        readonly int chunkXCount;
        readonly int chunkYCount;

        readonly ICollisionHandler collisionResponder;

        public ComplexCollisionManager(int levelWidth, int levelHeight)
        {

            // Integer division drops a partial last chunk before adding 2; a 3200 by 480 level
            // gives counts 102 and 17 and a 103 by 18 grid of lists.
            chunkXCount = levelWidth / Chunks.CHUNK_SIZE + 2;
            chunkYCount = levelHeight / Chunks.CHUNK_SIZE + 2;

            chunks = new IList<ICollidable>[ chunkXCount + 1, chunkYCount + 1 ];
            for (int x = 0; x <= chunkXCount; x++)
            {
                for (int y = 0; y <= chunkYCount; y++)
                {
                    chunks[x, y] = new List<ICollidable>();
                }
            }

            dynamicCollidables = new List<ICollidable>();

            // The responder is built here, not passed in, so each manager reports to its own
            // CollisionResponder.
            collisionResponder = new CollisionResponder();
        }

        public ComplexCollisionManager(Point levelSize): this(levelSize.X, levelSize.Y)
        {

        }

        public void AddCollidable(ICollidable collidable)
        {
            // Colliables that are to be added to the grid
            if(collidable is IStationary)
            {
                // The chunk is picked once, from the center at add time; a center outside the grid
                // yields a temporary list, so the collidable is dropped and never tested.
                SelectChunkFromChunkList(collidable.Hitbox).Add(collidable);
                return;
            }

            // Collidables that are not fitting for the grid system
            dynamicCollidables.Add(collidable);
        }

        public void DetectCollisions()
        {
            // First pass: each dynamic collidable, always as receiver, against every stationary
            // one in the block of up to 5x5 chunks around its center.
            foreach (ICollidable dynCollidable in dynamicCollidables)
            {
                Point targetChunk = GetCollidablesChunk(dynCollidable);
                foreach(IList<ICollidable> chunk in NearbyChunks(targetChunk))
                {
                    foreach(ICollidable target in chunk)
                    {
                        CheckForCollisions(dynCollidable, target);
                    }

                }
            }

            // Second pass: each unordered dynamic pair once (i < j), the lower index as receiver,
            // skipping pairs more than two chunks apart on either axis; 10 dynamic collidables
            // give 45 pairs.
            for(int i = 0; i < dynamicCollidables.Count - 1; i++)
            {
                for(int j = i + 1; j < dynamicCollidables.Count; j++)
                {
                    if(AreChunkNeighbors( dynamicCollidables[i], dynamicCollidables[j] ))
                    {
                        CheckForCollisions(dynamicCollidables[i], dynamicCollidables[j]);
                    }
                }
            }
        }

        public bool RemoveCollidable(ICollidable collidable)
        {
            var removed = false;

            // Trys to remove the collidable from the grid
            if(collidable is IStationary)
            {
                // The chunk comes from the current hitbox, so the entry is found only if its
                // center still maps to the chunk used on add; outside the grid this returns false.
                removed = SelectChunkFromChunkList(collidable.Hitbox).Remove(collidable);
            }
                // if the collidable is not inside the grid, go find it in the dynamic collidables
            else
            {
                // Removes only the first entry that Equals the argument, so something added twice
                // needs two calls.
                for(var i = 0; i < dynamicCollidables.Count; i++)
                {
                    if(dynamicCollidables[i].Equals(collidable))
                    {
                        dynamicCollidables.RemoveAt(i);
                        removed = true;
                        break;
                    }
                }
            }

            return removed;
        }

        /// <summary>
        /// Uses unshifted chunk coordinates, since only differences matter: chunks (3,5) and (5,4)
        /// give dx 2, dy 1 and count as neighbors, while (3,5) and (6,5) do not.
        /// </summary>
        private static bool AreChunkNeighbors(ICollidable collidable1, ICollidable collidable2)
        {
            var collidable1Chunk = GetCollidablesChunk(collidable1);
            var collidable2Chunk = GetCollidablesChunk(collidable2);

            var dx = Math.Abs(collidable1Chunk.X-collidable2Chunk.X);
            var dy = Math.Abs(collidable1Chunk.Y-collidable2Chunk.Y);
            return dx <= Chunks.CHUNK_SEARCH_SIZE && dy <= Chunks.CHUNK_SEARCH_SIZE;

        }

        private void CheckForCollisions(ICollidable collidable1, ICollidable collidable2)
        {
            // Rectangle.Intersect yields an empty rectangle when the hitboxes do not overlap, so
            // only real overlaps are reported, with the overlap's width and height.
            Rectangle intersect = Rectangle.Intersect(collidable1.Hitbox, collidable2.Hitbox);
            if(!intersect.IsEmpty)
            {
                ReportCollision(collidable1, collidable2, intersect.Width, intersect.Height);
            }
        }

        /// <summary>
        /// Chunk (0,0) is shifted to (1,1), so x and y each run from 0 to 3 and 16 lists come back;
        /// away from the edges 25 come back.
        /// </summary>
        private IList<ICollidable> [] NearbyChunks(Point chunk)
        {
            // offsetted incase chunk point has a negative component
            chunk += new Point(Chunks.CHUNK_X_OFFSET, Chunks.CHUNK_Y_OFFSET);
            int xMax = MathHelper.Clamp(chunk.X + Chunks.CHUNK_SEARCH_SIZE, 0, chunkXCount);
            int xMin = MathHelper.Clamp(chunk.X - Chunks.CHUNK_SEARCH_SIZE, 0, chunkXCount);
            int yMax = MathHelper.Clamp(chunk.Y + Chunks.CHUNK_SEARCH_SIZE, 0, chunkYCount);
            int yMin = MathHelper.Clamp(chunk.Y - Chunks.CHUNK_SEARCH_SIZE, 0, chunkYCount);

            IList<ICollidable> [] result = new IList<ICollidable>[(xMax-xMin+1)*(yMax-yMin+1)];

            int index = 0;
            for(int x = xMin; x <= xMax; x++)
            {
                for(int y = yMin; y <= yMax; y++)
                {
                    result[index++] = chunks[x, y];
                }
            }
            
            return result;
        }

        /// <summary>
        /// dx and dy are the width and height of the intersection between the collidables
        /// 
        /// used for directional collision checks.
        /// </summary>
        private void ReportCollision(ICollidable collidable1, ICollidable collidable2, int dx, int dy)
        {
            // The thinner side of the overlap picks the axis: an overlap 3 wide and 10 tall is a
            // side hit, and ties go to the vertical branch. collidable1 with the smaller X gets
            // RightCollision and an equal X falls to LeftCollision; collidable1 with the larger Y
            // gets TopCollision, otherwise BottomCollision.
            if(dy > dx)
            {
                if(collidable1.Hitbox.Location.X < collidable2.Hitbox.Location.X)
                {
                    collisionResponder.Collide(collidable1, collidable2, CollisionDirection.RightCollision());
                }
                else
                {
                    collisionResponder.Collide(collidable1, collidable2, CollisionDirection.LeftCollision());
                }
            }
            else
            {
                if(collidable1.Hitbox.Location.Y > collidable2.Hitbox.Location.Y)
                {
                    collisionResponder.Collide(collidable1, collidable2, CollisionDirection.TopCollision());
                }
                else
                {
                    collisionResponder.Collide(collidable1, collidable2, CollisionDirection.BottomCollision());
                }
            }
        }

        private IList<ICollidable> SelectChunkFromChunkList(Rectangle Hitbox)
        {
            // A center at (70, 40) maps to chunk (2, 1), which is stored at grid index (3, 2).
            int xCoordinate = Hitbox.Center.X / Chunks.CHUNK_SIZE;
            int yCoordinate = Hitbox.Center.Y / Chunks.CHUNK_SIZE;

            // if outside the bounds of the grid return an empty list
            if(xCoordinate > chunkXCount || yCoordinate > chunkYCount || xCoordinate < 0 || yCoordinate < 0)
            {
                return new List<ICollidable>();
            }

            // offsetted so that "chunk) location point can should never be negative
            return chunks[xCoordinate + Chunks.CHUNK_X_OFFSET, yCoordinate + Chunks.CHUNK_Y_OFFSET];
        }

        private static Point GetCollidablesChunk(ICollidable collidable)
        {
            int xCoord = collidable.Hitbox.Center.X / Chunks.CHUNK_SIZE;
            int yCoord = collidable.Hitbox.Center.Y / Chunks.CHUNK_SIZE;
            return new Point(xCoord, yCoord);
        }
    }
}
