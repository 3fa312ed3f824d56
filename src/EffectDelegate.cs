/// <summary>
/// Declares a static event whose handlers receive one effect object.
/// </summary>
public class EffectDelegate
{
    public delegate void OnEffectEvent(effect.EffectObject pEffectObject);
    //特效创建时事件
    public static event OnEffectEvent OnModelCreateEvent;
}
