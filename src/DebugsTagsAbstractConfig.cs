/*
 * Base type for the ScriptableObject configs that Debugger loads and initializes.
 */
using UnityEngine;

public abstract class DebugsTagsAbstractConfig : ScriptableObject {
    public abstract void Init();
}
