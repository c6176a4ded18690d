/*
 * Each frame, shows the decoration object that matches PrefsCenter.CurrentTheme and hides the
 * other three.
 */
using UnityEngine;

namespace QuickGolf
{
    public class specialObject : MonoBehaviour
    {
        public GameObject snowMan;
        public GameObject Mill;
        public GameObject Rainbow;
        public GameObject Balloon;
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // "normal" shows Balloon, "desert" Mill, "winter" snowMan and "space" Rainbow. Any
            // other theme string leaves all four unchanged.
            if (PrefsCenter.CurrentTheme == "normal")
            {
                Balloon.SetActive(true);
                Mill.SetActive(false);
                snowMan.SetActive(false);
                Rainbow.SetActive(false);
            }
            else if (PrefsCenter.CurrentTheme == "desert")
            {
                Mill.SetActive(true);
                Balloon.SetActive(false);
                snowMan.SetActive(false);
                Rainbow.SetActive(false);
            }
            else if (PrefsCenter.CurrentTheme == "winter")
            {
                snowMan.SetActive(true);
                Mill.SetActive(false);
                Balloon.SetActive(false);
                Rainbow.SetActive(false);
            }
            else if (PrefsCenter.CurrentTheme == "space")
            {
                Rainbow.SetActive(true);
                Mill.SetActive(false);
                Balloon.SetActive(false);
                snowMan.SetActive(false);
            }
        }
    }
}
