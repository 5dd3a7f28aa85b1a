/*
 * Fetches a language-specific banner at startup and shows it on a canvas. StartBanner appends a
 * two-letter zone to bannerServerURL and downloads a reply of the form image-URL|package. It then
 * loads that image into uiBannerImg and enables canvasBanner. Any download error ends the
 * coroutine quietly and leaves the canvas as it was. BtnBanner opens the store page for the
 * package parsed from the reply and hides the banner.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gBanner : MonoBehaviour {
    public string bannerServerURL = "http://203.0.113.4/rote.php?zone=";

    public Canvas canvasBanner;
    public string gamePackageName;
    public string gameAccountName;
    public Image uiBannerImg;

    public string bannerAppURL  =  string.Empty;

    void Start() {
        StartCoroutine("StartBanner");
    }
    
    private IEnumerator StartBanner() {
        string zone = Application.systemLanguage.ToString();
        
        // The zone is the first two letters of the system language's enum name, upper-cased, e.g.
        // English gives EN.
        zone = zone[0].ToString().ToUpper() + zone[1].ToString().ToUpper();
        bannerServerURL = bannerServerURL + zone;
        Debug.LogError(zone);
        
        yield return null;
        
        WWW www = new WWW(bannerServerURL);
        yield return www;
        if (!string.IsNullOrEmpty(www.error)) {
            yield break;
        }

        bannerAppURL = GetLink(www.text);

        WWW wwwImage = new WWW(GetImageURL(www.text));
        yield return wwwImage;
        if (!string.IsNullOrEmpty(wwwImage.error)) {
            yield break;
        }
                
        uiBannerImg.sprite = Sprite.Create(wwwImage.texture,
                                           new Rect(0.0f,0.0f,wwwImage.texture.width,wwwImage.texture.height),
                                           new Vector2(wwwImage.texture.width/2,wwwImage.texture.height/2));

        canvasBanner.enabled = true;
    }

    /// <summary>
    /// Returns the text before the first '|', e.g. "a.png|b" gives "a.png".
    /// </summary>
    private string GetImageURL(string wwwStr) {
        string result = string.Empty;
        int barsCount = 0;
        int urlEnd = 0;

        for (int i=0; i<wwwStr.Length; i++) {
            if (wwwStr[i] == '|') {
                if (barsCount == 0) {
                    urlEnd = i-1;
                }
                barsCount++;
            }
        }
        
        for(int i=0; i<=urlEnd; i++) {
            result = result + wwwStr[i];
        }
        return result;
    }

    /// <summary>
    /// Returns the text after the last '|', or the whole reply when it has none, e.g. "a.png|b"
    /// gives "b".
    /// </summary>
    private string GetLink(string wwwStr) {
        string result = string.Empty;
        int linkStart = 0;
        
        for (int i=0; i<wwwStr.Length; i++) {
            if (wwwStr[i] == '|') {
                linkStart = i+1;
            }
        }
        
        for(int i=linkStart; i<wwwStr.Length; i++) {
            result = result + wwwStr[i];
        }
        return result;
    }

    public void BtnBanner() {
        Debug.Log("OPEN BANNER LINK");
        Application.OpenURL("market://details?id="+bannerAppURL);
        canvasBanner.enabled = false;
    }
}
