/*
 * Plays coin and particle effects under the object holding this component, which other code
 * reaches through the static Instance. AddSoftCurrencyAnimated credits soft currency at once and
 * then spawns a number of pooled coins that depends on the amount, each handed to MoveFromCircle
 * for its flight. The older variant builds a DOTween sequence per coin and credits the currency
 * from inside the last coin's sequence. The ShowParticles methods load a prefab through
 * LoadResourcesCache, check the result, and then place it, parent it or tint it.
 */
using UnityEngine;
using DG.Tweening;
using Assets.Main.src.app.utils.graphics;
using Assets.Main.src.app.model;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.time.timeoutManager;
using Assets.External_Assets.Utils.pool.gameObject;

namespace Assets.Main.src.app.components
{
    public class EffectHelper : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so it holds whichever EffectHelper woke last and stays null until one has
        /// woken.
        /// </summary>
        public static EffectHelper Instance;

        private void Awake()
        {
            Instance = this;
        }

        // currencyValue - kolichcestvo monet v otletajuschem objekte
        // startPosition - kuda vsplyvajut iz
        // endPosition - kuda vsplyvajut v
        public void ObsoloteAddSoftCurrencyAnimated(int currencyValue,
                                            Vector3 startPosition,
                                            Vector3 endPosition)
        {
			SoundManager.PlaySFX(SoundModel.Instance.CoinsPick);

            // The coin count is fixed at eight whatever currencyValue is. Each coin's timing below
            // is offset by its index j.
            int materialsCount = 8;

            for (int j = 1; j <= materialsCount; ++j)
            {
                PoolableItemGO material = ObjectFactoryGO._getNewObject("Prefabs/CoinPoolableOld");

                GameObject materialGO = material.gameObject;

                materialGO.SetActive(true);
                materialGO.transform.localPosition = startPosition;
                materialGO.transform.localScale = Vector3.zero;
                materialGO.transform.SetParent(transform);

                Sequence effectSequence = DOTween.Sequence();
                effectSequence.Insert(0, materialGO.GetComponent<SpriteRenderer>().DOFade(1, 0.1f));
                effectSequence.Insert(0, materialGO.transform.DOScale(new Vector3(1, 1, 1), 0.6f));
                // Each coin pops out to a random offset from its start, x in -50..49 and y in
                // -50..9 with the int Random.Range, in one hop of height 50 over 0.6 s. It grows
                // from zero scale and fades in during the same 0.6 s.
                effectSequence.Insert(0, materialGO.transform.DOJump(
                    new Vector3(materialGO.transform.localPosition.x + Random.Range(-50, 50),
                    materialGO.transform.localPosition.y + Random.Range(-50, 10)), 50, 1, 0.6f));
                // After the pop, coin j flies to endPosition over 0.4 + 0.1·j seconds and then
                // fades out. For j = 1 it arrives at 1.1 s and is gone at 1.2 s. For j = 8 it
                // arrives at 1.8 s and is gone at 1.9 s.
                effectSequence.Insert(0.6f, materialGO.transform.DOMove(endPosition, 0.4f + (j * 0.1f)));
                effectSequence.Insert(1 + (j * 0.1f), materialGO.GetComponent<SpriteRenderer>().DOFade(0, 0.1f));
                if (j == materialsCount)
                {
                    // Only the eighth coin's sequence carries the credit, so the currency is added
                    // once, at 1.2 s into that sequence, while that coin is still in flight.
                    effectSequence.InsertCallback(1.2f, () =>
                    {
                        PaymentsScript.Instance.AddSoftCurrency(currencyValue, null);
                    });
                }
                // Each coin is handed back through its _destroy when its own sequence finishes.
                effectSequence.OnComplete(material._destroy);
            }
        }

        // currencyValue - kolichcestvo monet v otletajuschem objekte
        // startPosition - kuda vsplyvajut iz
        // endPosition - kuda vsplyvajut v
        public void AddSoftCurrencyAnimated(int currencyValue,
                                            Vector3 startPosition,
                                            Vector3 endPosition)
        {
			SoundManager.PlaySFX(SoundModel.Instance.CoinsPick);

            // The thresholds are checked from the top and the first match wins. For example 5000
            // gives 17 coins, 300 gives 12, and anything under 100, including zero or negative
            // values, gives 3.
            int count = 0;
            if (currencyValue >= 30000)
            {
                count = 30;
            }
            else if (currencyValue >= 3000)
            {
                count = 17;
            }
            else if (currencyValue >= 300)
            {
                count = 12;
            }
            else if (currencyValue >= 100)
            {
                count = 7;
            }
            else
            {
                count = 3;
            }

            // The currency is credited before any coin appears, tagged with COINS_FLY, so the
            // balance does not wait for the animation.
            PaymentsScript.Instance.AddSoftCurrency(currencyValue, PaymentsScript.COINS_FLY);

            for (int j = 1; j <= count; ++j)
            {
                // Each coin spawns after its own random delay of 0 to 0.5 s, so the coins leave
                // scattered instead of all at once. The closure captures the start and end
                // positions for the delayed spawn.
                TimeoutSingleton.Add(Random.value * 0.5f, () =>
                {
                    PoolableItemGO material = ObjectFactoryGO._getNewObject("Prefabs/CoinPoolable");
                    material.gameObject.transform.SetParent(transform);
                    material.GetComponent<MoveFromCircle>().Init(startPosition, endPosition);
                });            
            }
        }

        public void ShowParticlesSpecialOfferActivated()
        {
            GameObject go = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/ParticleSpecialOfferActivated");
            // Unity's object truth test skips the rest when the load gave back null or a destroyed
            // object.
            if (go)
            {
                go.transform.SetParent(transform);
            }
        }

        public void ShowParticlesCoinsFall()
        {
            GameObject go = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/ParticleCoinsFall");
            if (go)
            {
                // This effect is not parented here. It is placed at a fixed world position of y =
                // 500.
                go.transform.position = new Vector3(0, 500, 0);
            }
        }
		
        public void ShowParticlesCoinsFall2()
        {
            GameObject go = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/ParticleCoinsFall2");
            if (go)
            {
                go.transform.position = new Vector3(0, 500, 0);
            }
        }

        public void ShowParticlesStarsSmall(Vector3 position)
        {
            GameObject go = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/ParticleStarsSmall");
            if (go)
            {
                // Runs this effect at four times its normal playback speed.
                go.GetComponent<ParticleSystem>().playbackSpeed = 4;
                go.transform.position = position;
            }
        }

        public void ShowParticlesChangeAG(Vector3 position, Color color)
        {
            ParticleSystem go = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>("Prefabs/ParticleChangeAG");
            if (go)
            {
                go.transform.SetParent(transform);
                go.startColor = color;
                go.transform.position = position;
            }
        }

        public void ShowParticlesWinAG(Vector3 position, Color color)
        {
            ParticleSystem go = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>("Prefabs/ParticlesWinAG");
            if (go)
            {
                go.transform.SetParent(transform);
                go.startColor = color;
                go.transform.position = position;
            }
        }

        public void ShowParticlesWin6AG(Vector3 position, Color color)
        {
            ParticleSystem go = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>("Prefabs/ParticlesWin6AG");
            if (go)
            {
                go.transform.SetParent(transform);
                go.startColor = color;
                go.transform.position = position;
            }
        }

        /// <summary>
        /// Unlike the Show methods, this returns the tinted system so the caller can keep
        /// controlling it, and returns null when loading failed.
        /// </summary>
        public ParticleSystem ParticleGeneratorAG(Vector3 position, Color color)
        {
            ParticleSystem go = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>("Prefabs/ParticleGeneratorAG");
            if (go)
            {
                go.transform.SetParent(transform);
                go.startColor = color;
                go.transform.position = position;
                return go;
            }
            return null;
        }

        public void ShowParticlesSwitchToHotWheele(Vector3 position)
        {
            ParticleSystem go = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>("Prefabs/ParticlesSwitchHotWheel");
            if (go)
            {
                go.transform.SetParent(transform);
                go.transform.position = position;
            }
        }

        public void ShowParticlesSwitchToLuckyWheele(Vector3 position)
        {
            ParticleSystem go = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>("Prefabs/ParticlesSwitchLuckyWheel");
            if (go)
            {
                go.transform.SetParent(transform);
                go.transform.position = position;
            }
        }

    }
}
