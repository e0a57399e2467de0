/*
 * Factory that lists the hitbox-size IDs it needs and receives a dictionary that maps each ID to a
 * Point size.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    interface IHitboxDrivenFactory: IDataDrivenFactory
    {
        String[] HitboxSizeIDs { get; }
        void LinkHitboxSizes(IDictionary<String, Point> idHitboxSizeMappings);
    }
}
