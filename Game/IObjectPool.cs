using UnityEngine;

/// <summary>
/// 対象クラスのオブジェクトを確保/解放する為のインターフェースです。
/// </summary>
/// <typeparam name="T">プールするクラス。</typeparam>
public interface IObjectPool<T> where T : Object
{
    /// <summary>
    /// T is bound to UnityEngine.Object here, not System.Object, through the using directive.
    /// </summary>
    T Alloc();

    void Free(T obj);
}
