/*
 * Lets the player pick a sponsor livery for the current car from a scrollable grid. Start reads
 * the car index and saved body texture, then builds the country, per-track rewards, thumbnail
 * styles and point totals; the rewards need the country, so it is built first. OnGUI pairs the
 * i-th sponsor with the i-th track reward and makes it clickable only when that reward is above
 * -1. A click retextures the car at once; doSave stores the choice, and doBack leaves without
 * storing it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectSponsor : MonoBehaviour {

	[ExecuteInEditMode]

	private int currentCar;
	private GameObject car;
	private int rotationspeed = 10;

	public Texture2D HeadlineBg, SelectSponsorBg;
	private float rotation;

    private Vector2 scrollPosition = Vector2.zero;

    private string SubMenuPlaceName;
    private int SubMenuPlaceCoords;
	private bool SubMenuShow;
	
	private Dictionary<string, int[]> SponsorsSet;
	private string currentTexture;
    
    /*
     *  SELECT SPONSOR 
     */
    
    public void Start(){
        currentCar = PlayerPrefsLogic.GetInt(PlayerPrefsLogic.Car);
        car = GameObject.FindGameObjectWithTag( Tags.Player.ToString()).gameObject;
        // Starting from the saved name means doSave rewrites the current livery when nothing is
        // clicked.
        currentTexture = PlayerPrefsLogic.GetString(GameLogic.getCarName(car.name)+"BodyTexture");
        
        // Maps each sponsor name to an int array whose sum becomes that sponsor's points.
        SponsorsSet = SponsorsAndPartsLogic.GetSponsors(currentCar);
        skinStyle = new GUIStyle( Skin.button);
        skinStyle.normal.textColor = Color.white;
        skinStyle.fontSize = (int) 28;

		setCountry();
		getRewards();
		setSponsorThumbs();
		getSponsorSetPoints();
    }
	/*
	 * SELECT COUNTRY
	 */


	CarProperties CarProp;

	CountryProperties Country;
	
	private int[] Rewards;
	int[] SponsorSetPoints;
	private void setCountry(){
		// The CarList name of the index selects both the car's properties and its thumbnail
		// folder.
		var tempCar = (CarList) currentCar;
        CarProp = new CarProperties(tempCar.ToString());
		Country = new CountryProperties(CarProp.homeCountry);
	} 
	
	
	private void getSponsorSetPoints(){
		// Sums each sponsor's array, e.g. {100, 50, 25} gives 175; Values enumerate in Keys order,
		// so index i matches the i-th key.
		SponsorSetPoints = new int[SponsorsSet.Keys.Count];
		int i =0;
		foreach(int[] j in SponsorsSet.Values){
			int temp = 0;
			foreach(int k in j) temp+=k;
			SponsorSetPoints[i] = temp;
			i++;
						
		}
		
	}	
	
	private void setSponsorThumbs(){
		if(SponsorsSet!=null){
			sponsorThumbsStyle = new GUIStyle[SponsorsSet.Keys.Count];
			sponsorThumbsTex = new Texture2D[SponsorsSet.Keys.Count];
			var tempCar = (CarList) currentCar;
			int i =0;
			foreach(string s in SponsorsSet.Keys){
				// Thumbnails load from Resources at Cars/Race/<car name>/SponsorThumbs/<sponsor
				// key>.
				sponsorThumbsTex[i] = Resources.Load("Cars/Race/"+tempCar.ToString()+"/SponsorThumbs/"+s) as Texture2D; 
				sponsorThumbsStyle[i] = new GUIStyle(Skin.button);
				sponsorThumbsStyle[i].normal.background = (Texture2D)sponsorThumbsTex[i];
				sponsorThumbsStyle[i].active.background = (Texture2D)sponsorThumbsTex[i];
				sponsorThumbsStyle[i].focused.background = (Texture2D)sponsorThumbsTex[i];
				sponsorThumbsStyle[i].hover.background = (Texture2D)sponsorThumbsTex[i];
				sponsorThumbsStyle[i].padding.top = 120;
				sponsorThumbsStyle[i].fontSize = 30;
				i++;
			}
		}
	}

	private void getRewards(){
		Rewards = new int[Country.TrackList.Length];
		for(int i = 0; i<Country.TrackList.Length; i++){
			Rewards[i] = PlayerPrefsLogic.GetInt(Country.TrackList[i] + PlayerPrefsNames.Reward.ToString());
		
		    // A stored 0 becomes -1, which setNewSponsor treats as locked: prefs 0 and 250 give -1
		    // and 250, so only the second sponsor is clickable.
		    if(Rewards[i]==0) Rewards[i]=-1;
		}
	}



	public void setNewSponsor(){
		if(SponsorsSet!=null){

	        GUI.DrawTexture( new Rect( (float)0, (float)0, SelectSponsorBg.width, PlayerPrefsLogic.OriginalHeight ), SelectSponsorBg);
	        GUILayout.BeginArea( new Rect( 20, 10, SelectSponsorBg.width-20 , PlayerPrefsLogic.OriginalHeight));
	        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(SelectSponsorBg.width-20), GUILayout.Height(PlayerPrefsLogic.OriginalHeight-20));
			int i =0;
	        foreach(string s in SponsorsSet.Keys){
		        
		        // i advances only while it is below Rewards.Length, so sponsors beyond the number
		        // of tracks are not drawn.
		        if(Rewards!=null){
					if(i<Rewards.Length){
					    if(Rewards[i]>-1){
					
							    Color temp = GUI.color;// save current color
							    temp.a = 1;				// make fully opaque
							    GUI.color = temp;
							    if (GUILayout.Button(SponsorSetPoints[i] +" " + I2.Loc.ScriptLocalization.Get("Reward"), sponsorThumbsStyle[i], GUILayout.Width(sponsorThumbsTex[i].width), GUILayout.Height(sponsorThumbsTex[i].height))){
					        	    // doSave stores this value, which keeps the saved texture
					        	    // until a sponsor is clicked.
					        	    currentTexture = s;
					                SponsorsAndPartsLogic.SetCarTexture(car, s);
					            }
					        
				    }else{
				             // Locked sponsors draw as a darkened label; the colour is reset to
				             // white so the headline and nav buttons drawn afterwards are not
				             // tinted.
				             GUI.color = new Color(0.1f,0.1f,0.1f);
							 GUILayout.Label(SponsorSetPoints[i] +" " + I2.Loc.ScriptLocalization.Get("Reward"), sponsorThumbsStyle[i], GUILayout.Width(sponsorThumbsTex[i].width), GUILayout.Height(sponsorThumbsTex[i].height));
							 GUI.color = new Color( 1f, 1f, 1f);
					}
						i++;
					}
		        }
	        }
	        GUILayout.EndScrollView();
	        GUILayout.EndArea();
		}
    }

    public void doSave(){
        PlayerPrefsLogic.SetString(GameLogic.getCarName(car.name)+"BodyTexture",currentTexture);
        BackToMenu();
    }
    
    public void doBack(){
        BackToMenu();
    }

    
    private GUIStyle skinStyle;
	private GUIStyle[] sponsorThumbsStyle;
	private Texture[] sponsorThumbsTex;
	
    public GUISkin Skin;
	/// <summary>
	/// The matrix is recalculated first, the grid is drawn before the headline and nav buttons, and
	/// a null skin afterwards restores Unity's default skin for other GUI code.
	/// </summary>
	public void OnGUI () {
		GUITemplate.RecalculateMatrix();
        GUI.skin = Skin;
        setNewSponsor();
        GUITemplate.PrintHeadLine( HeadlineBg, I2.Loc.ScriptLocalization.Get("Sponsors"));
        GUITemplate.PrintNavButtons( doSave, doBack, I2.Loc.ScriptLocalization.Get("Save"), I2.Loc.ScriptLocalization.Get("Back"), true);
        GUI.skin = null;
	}
    
    public void BackToMenu(){
        PlayerPrefsLogic.Loading("IntroMenu");
    }
}
