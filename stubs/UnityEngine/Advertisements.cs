// Stand-in for the namespace of Unity's ads package, which GameManager names; nothing in it is used.
namespace UnityEngine.Advertisements
{
}
