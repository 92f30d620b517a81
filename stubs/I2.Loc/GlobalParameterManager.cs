// Stand-in for I2 Localization's global parameter manager (I2.Loc): a plain component the player manager references.
using UnityEngine;

namespace I2.Loc
{
    public class GlobalParameterManager : MonoBehaviour
    {
    }
}
