/*
 * Drawable darkness layer that is switched on or off through Enabled.
 */
using System;

namespace HuntForTheOneRing.Interfaces
{
    interface IDarknessManager : IDrawable
    {
        Boolean Enabled { get; set; }
    }
}
