/*
 * Loads ads from a set of providers in an order that a fetched XML list can replace. Start begins
 * the fetch and subscribes to every provider's show, close and reward events, which are passed on
 * through the three Action fields. The fetch is tried at most twice. Either way, OnTryLoadFinish
 * then loads the first provider in indexOrder, and each close loads the next one, wrapping round.
 * TryShow shows the current provider if it is ready; otherwise it walks the order, loading as it
 * goes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using xLib;
using xLib.Advert;

namespace xLib.Advert
{
    public class xAdvert : MonoBehaviour
    {
        public string key;

        public AdvertBase[] advert;

        public List<byte> indexOrder;
        bool isXmlSuccess;
        int tryCount;

        bool isRegistered;
        int orderCurrent, indexCurrent;

        public System.Action onShow = () => { };
        public System.Action onClose = () => { };
        public System.Action onReward = () => { };

        void Start()
        {
            StartCoroutine(TryLoadXml());

            Register(true);
        }
        void OnDestroy()
        {
            Register(false);
        }

        IEnumerator TryLoadXml()
        {
            tryCount++;

            string urlPlatform = MnIdPlatform.GetIdPlatform(key);
            if (string.IsNullOrEmpty(urlPlatform))
            {
                yield return null;
            }

            // Adds a p parameter holding a random integer from 1 to 999999, since Random.Range
            // with ints excludes the maximum, so repeated attempts ask for differing URLs.
            string stamp = "&p=" + Random.Range(1, 1000000);

            WWW www = new WWW(urlPlatform + stamp);
            yield return www;
            // On a network error nothing is parsed and isXmlSuccess stays false, which lets
            // OnTryLoadFinish decide on a retry.
            if (www.error == null)
            {
                // A list that can't be read counts as a failed fetch.
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(www.text);

                    UseXmlNodeList(doc.GetElementsByTagName("DEFAULT"));

                    // Region values are applied after DEFAULT, so a region tag with values
                    // replaces the default order: DEFAULT 0,1 and a region tag holding 2 leave
                    // indexOrder as [2].
                    string region = PreciseLocale.GetRegion();
                    UseXmlNodeList(doc.GetElementsByTagName(region));

                    isXmlSuccess = true;
                }
                catch (System.Exception)
                {
                }
            }
            www.Dispose();

            OnTryLoadFinish();
            yield return null;
        }
        void UseXmlNodeList(XmlNodeList nodeList)
        {
            if (nodeList.Count == 0)
            {
                return;
            }

            List<byte> order = new List<byte>();
            // Only the first element with the tag counts, and its child v elements give the order
            // as they appear.
            XmlNodeList list = nodeList.Item(0).SelectNodes("v");
            for (int i = 0; i < list.Count; i++)
            {
                // Each value is an index into advert; byte.Parse throws on text outside 0 to
                // 255, and then the earlier order stays.
                order.Add(byte.Parse(list[i].InnerText));
            }
            // So does a tag without values.
            if (order.Count == 0)
            {
                return;
            }
            indexOrder.Clear();
            indexOrder.AddRange(order);
        }

        void OnTryLoadFinish()
        {
            // A first failure starts a second attempt; after a second failure the current
            // indexOrder is used as it stands.
            if (!isXmlSuccess)
            {
                if (tryCount < 2)
                {
                    StartCoroutine(TryLoadXml());
                    return;
                }
            }

            // Set to -1 so that the increment in LoadNext lands on entry 0.
            orderCurrent = -1;
            LoadNext();
        }

        void Register(bool value)
        {
            // Keeps subscriptions single, since a repeated Register(true) would otherwise add
            // every listener again.
            if (isRegistered == value)
            {
                return;
            }
            isRegistered = value;

            if (value)
            {
                for (int i = 0; i < advert.Length; i++)
                {
                    advert[i].onShow.AddListener(OnShow);
                    advert[i].onClose.AddListener(OnClose);
                    advert[i].onReward.AddListener(OnReward);
                }
            }
            else
            {
                for (int i = 0; i < advert.Length; i++)
                {
                    advert[i].onShow.RemoveListener(OnShow);
                    advert[i].onClose.RemoveListener(OnClose);
                    advert[i].onReward.RemoveListener(OnReward);
                }
            }
        }

        public void OnShow()
        {
            onShow();
        }
        public void OnClose()
        {
            onClose();

            LoadNext();
        }
        public void OnReward()
        {
            onReward();
        }

        void LoadNext()
        {
            // A disabled component neither advances the position nor loads.
            if (!enabled)
            {
                return;
            }

            orderCurrent++;

            // Wraps round, so with three entries the position runs 0, 1, 2, 0. indexOrder needs at
            // least one entry, each below advert.Length.
            if (orderCurrent + 1 > indexOrder.Count)
            {
                orderCurrent = 0;
            }
            indexCurrent = indexOrder[orderCurrent];

            advert[indexCurrent].LoadBase();
        }
        public void TryShow()
        {
            if (!enabled)
            {
                return;
            }

            // Makes at most indexOrder.Count checks, and each miss calls LoadNext to move on and
            // start that load. With two entries starting at 0 and neither ready, the position goes
            // to 1 and then back to 0, with both asked to load.
            for (int i = 0; i < indexOrder.Count; i++)
            {
                AdvertBase advert = this.advert[indexCurrent];

                if (advert.isLoaded)
                {
                    advert.ShowBase();

                    break;
                }
                else
                {
                    LoadNext();
                }
            }
        }
    }
}
