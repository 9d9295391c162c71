/*
 * Concrete UnityEntity subclass that adds no members of its own.
 */
using InJoy.AssetBundleSystem;
using UnityEngine;

public class DummyUnityEntity : UnityEntity
{
}
