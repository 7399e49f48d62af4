/// <summary>
/// 外部継承用ランダムインターフェース
/// </summary>
public interface IRandom
{
    /// <summary>
    /// The interface does not say whether max is inclusive, so each implementer decides that.
    /// </summary>
    int Range(int min, int max);
}
