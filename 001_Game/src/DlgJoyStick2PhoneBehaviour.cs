/*
 * Binds the phone joystick panel: the same skill, item, attack and function controls as the desktop one.
 */
public class DlgJoyStick2PhoneBehaviour : DlgJoyStick2Behaviour
{
}
