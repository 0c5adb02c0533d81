using UnityEngine;

#if UNITY_IPHONE
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
#endif

public class AchivimentWeapon : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void weapon3Achiviment()
    {
        
        PlayerPrefs.SetInt("samBulletExp", PlayerPrefs.GetInt("samBulletExp") + 200);

        Social.ReportProgress("CgkI9oPJuZsHEAIQAw", 100.0f, (bool success) => {

            
        });
    }

    public void weapon6Achiviment()
    {
        
        PlayerPrefs.SetInt("samBulletExp", PlayerPrefs.GetInt("samBulletExp") + 500);

        Social.ReportProgress("CgkI9oPJuZsHEAIQCw", 100.0f, (bool success) => {

            
        });
    }

    public void weapon8Achiviment()
    {
        
        PlayerPrefs.SetInt("samBulletExp", PlayerPrefs.GetInt("samBulletExp") + 1000);

        Social.ReportProgress("CgkI9oPJuZsHEAIQEw", 100.0f, (bool success) => {


        });
    }
}
