/*
 * Each frame, turns on the one particle object that matches PrefsCenter.CurrentTheme and turns off
 * the other three.
 */
using UnityEngine;

namespace QuickGolf
{
    public class SetParticles : MonoBehaviour
    {
        public GameObject particle1;
        public GameObject particle2;
        public GameObject particle3;
        public GameObject particle4;

        // Start is called before the first frame update
        void Start()
        {

        }
        // Update is called once per frame
        void Update()
        {
            // The themes "normal", "desert", "winter" and "space" map to particle1 to particle4.
            // Any other value leaves all four as they were.
            if (PrefsCenter.CurrentTheme == "normal")
            {
                particle1.SetActive(true);
                particle2.SetActive(false);
                particle3.SetActive(false);
                particle4.SetActive(false);
            }
            else if (PrefsCenter.CurrentTheme == "desert")
            {
                particle1.SetActive(false);
                particle2.SetActive(true);
                particle3.SetActive(false);
                particle4.SetActive(false);
            }
            else if (PrefsCenter.CurrentTheme == "winter")
            {
                particle1.SetActive(false);
                particle2.SetActive(false);
                particle3.SetActive(true);
                particle4.SetActive(false);
            }
            else if (PrefsCenter.CurrentTheme == "space")
            {
                particle1.SetActive(false);
                particle2.SetActive(false);
                particle3.SetActive(false);
                particle4.SetActive(true);
            }
        }
    }
}
