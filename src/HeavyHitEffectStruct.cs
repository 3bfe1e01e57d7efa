/*
 * Lists up to six HeavyHitEffectData entries, each a dead prefab and effect span, and a maximum
 * HeavyHitEffectLevel. Unlike most records here it doesn't derive from ViSealedData;
 * PlayerConfigStruct embeds it.
 */
using UnityEngine;

public class HeavyHitEffectStruct
{
    public struct HeavyHitEffectData
    {
        public string DeadPrefab;
        public int DeadEffectSpan;
    }

    private static readonly uint MAX_EFFECT = 6;

    public ViEnum32<HeavyHitEffectLevel> MaxHeavyHitLevel;

    public ViStaticArray<HeavyHitEffectData> HeavyHitData = new ViStaticArray<HeavyHitEffectData>(MAX_EFFECT);
}
