/*
 * Delegate that reads one button's Pressed or Released state from a gamepad state.
 */
using Microsoft.Xna.Framework.Input;

namespace HuntForTheOneRing.Controllers
{
    delegate ButtonState CheckButtonState(GamePadState gamePad);
}
