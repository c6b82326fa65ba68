/*
 * Per-project hooks for subclasses to override. By default the keys are empty strings and Init
 * does nothing.
 */
using UnityEngine;

public abstract class GameProjectBase 
{
    protected GameProjectBase() { }
    
    public virtual string GetAndroidPublicKey() { return string.Empty; }

    public virtual string GetAdsKey() { return string.Empty; }

    public virtual void Init() { }
}
