using UnityEngine;

// The weapon swing trail script that weapon models carry; the team panel hides it on its model copies.
public class WeaponTrail : MonoBehaviour
{
}
