/*
 * Binds the phone head-up panel: the same head, HP, pet, buff and button controls as the desktop one.
 */
public class DlgMePhoneBehaviour : DlgMeBehaviour
{
}
