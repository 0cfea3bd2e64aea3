// Stand-in for the Adfurikun ad SDK's AdfurikunUtility: no ads are served here. It keeps the
// banners it is asked for, so that a host can show where each one is and whether it is shown.
using System.Collections.Generic;

public class AdfurikunUtility
{
    public static AdfurikunUtility instance = new AdfurikunUtility();

    public class Banner
    {
        public float x, y, width, height;
        public bool shown;
    }

    // A banner's id is its place in this list.
    public List<Banner> banners = new List<Banner>();

    // Adds a shown banner; x and y are its left and top edges on the screen.
    public void addTest(float x, float y, float w, float h)
    {
        banners.Add(new Banner { x = x, y = y, width = w, height = h, shown = true });
    }

    // An id with no banner is passed over.
    public void showCustomSizeAd(int id)
    {
        if (id < banners.Count)
        {
            banners[id].shown = true;
        }
    }

    public void hideCustomSizeAd(int id)
    {
        if (id < banners.Count)
        {
            banners[id].shown = false;
        }
    }
}
