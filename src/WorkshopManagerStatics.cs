/*
 * Declares an empty static class with no members or state.
 */
using System.Runtime.CompilerServices;
using Steamworks;
using Steamworks.Data;
using Steamworks.Ugc;
using UnityEngine;

public static class WorkshopManagerStatics
{
}
