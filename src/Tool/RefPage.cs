/*
 * Pages through page by any step, hiding the old page, showing the new one, and updating the
 * navigation buttons.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class RefPage : MonoBehaviour
    {
        public GameObject buttonPrev;
        public GameObject buttonNext;
        public GameObject[] page;
        int curPage;

        public void AddPage(int value)
        {
            page[curPage].SetActive(false);
            curPage += value;
            page[curPage].SetActive(true);

            buttonPrev.SetActive(curPage > 0);
            // With 3 pages, reaching index 2 hides Next, since 3 < 3 is false; Prev shows whenever
            // the index is above 0.
            buttonNext.SetActive(curPage + 1 < page.Length);
        }
    }

}
