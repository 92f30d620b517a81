// Stand-in for Rewired's other namespaces that src imports; only DualShock4Extension is named, the rest are imported and unused.
namespace Rewired.ControllerExtensions
{
    public class DualShock4Extension { }
}

namespace Rewired.UI { internal static class Imported { } }
namespace Rewired.UI.ControlMapper { internal static class Imported { } }
namespace Rewired.Integration.UnityUI { internal static class Imported { } }
namespace Rewired.Components { internal static class Imported { } }
namespace Rewired.ComponentControls { internal static class Imported { } }
namespace Rewired.ComponentControls.Effects { internal static class Imported { } }
