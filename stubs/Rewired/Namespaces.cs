// Stand-in for Rewired's controller extensions namespace: only DualShock4Extension is named.
namespace Rewired.ControllerExtensions
{
    public class DualShock4Extension { }
}
