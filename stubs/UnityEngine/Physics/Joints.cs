// Stand-in for UnityEngine's joints (physics module): no simulation; nothing is linked.
namespace UnityEngine
{
    public class Joint : Component
    {
    }

    public class ConfigurableJoint : Joint
    {
    }

    public class SpringJoint : Joint
    {
    }
}
