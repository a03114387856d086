/// <summary>
/// 音效列表，efx_combine_1到efx_combine_9按连续合成次数排列，(SoundEffectList)n就是第n次的合成音效
/// </summary>
public enum SoundEffectList
{
    buttonOnClick,
    /// <summary>
    /// buttonOnClick holds 0, so casting a combine count n of 1 to 9 gives efx_combine_n.
    /// </summary>
    efx_combine_1,
    efx_combine_2,
    efx_combine_3,
    efx_combine_4,
    efx_combine_5,
    efx_combine_6,
    efx_combine_7,
    efx_combine_8,
    efx_combine_9,
    gameOver,
    merger,
    noMerger,
    firstOnClick,
    universalSound,
    getCoin,
    goodJob
}
