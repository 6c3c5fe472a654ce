// Stand-in for the weapon-trail effect add-on (Xft.XWeaponTrail): a component type only; the
// scripts switch its object on and off.
namespace Xft
{
	public class XWeaponTrail : UnityEngine.MonoBehaviour { }
}
