/*
 * Runs the part-upgrade screen for the car stored in preferences. Start loads the four part levels
 * and the point balance. Each OnGUI pass draws one buy button per part, the remaining balance, the
 * resulting spec and Save/Back buttons. A purchase raises a part's level by one and adds that
 * level's price to the part's running spend; the balance shown is the start balance less all four
 * spends. Nothing is written until Save, which stores the levels and the reduced balance and then
 * loads the intro menu; Back leaves with the stored values untouched.
 */
using System;
using UnityEngine;

namespace SOLDANOR
{
    public class SelectParts : MonoBehaviour
    {
        [ExecuteInEditMode]
        //Skins
        public Texture ShoppingCartBg;
        public Texture SumPointsBg;
        public Texture HeadLineTex; 
		public Texture SpecCarBg; 
		public Color SumPointsColor;

    
        // Private Variables
        private int currentCar;
        private GameObject car;
        private String subMenu = "none";
        /// <summary>
        /// Balance read once in Start and never changed here; spending is tracked in the Points
        /// fields instead.
        /// </summary>
        private int sumPoints;
        /// <summary>
        /// Balance after this visit's purchases. It is refreshed by printSumPoints on every pass
        /// and after each purchase, and doSave writes it back as the new balance.
        /// </summary>
        private int newSumPoints;
        /// <summary>
        /// Zero-based part levels. Buttons show level + 1, and the next level's price is at index
        /// level + 1 of the car's price array.
        /// </summary>
        private int currentTurbo;
        private int currentEngine;
        private int currentTires;
        private int currentShocks;
        private int savedTurbo;
        private int savedEngine;
        private int savedTires;
        private int savedShocks;
        /// <summary>
        /// Points spent on each part during this visit: the sum of the prices of every level bought
        /// since Start.
        /// </summary>
        private int PointsTurbo;
        private int PointsShocks;
        private int PointsTires;
        private int PointsEngine;
        private String title;
        private bool cacheStatus;
        /// <summary>
        /// Set by a click that cannot buy and cleared by a purchase. PrintTopPartsIcons reads it
        /// through a copy taken before its buttons.
        /// </summary>
        private bool notEnoughPoints;
        private GUIStyle skinStyle;
        public GUISkin skin;
        private GUIStyle shoppingCartBgStyle;
        private GUIStyle shoppingCartPriceStyle;
        private GUIStyle sumPointsStyle;
        private Vector3 wp;
        private Vector3 touchPos;
        /// <summary>
        /// Built in Start from the stored car index; its price arrays drive every purchase check
        /// and its Parts give the base spec.
        /// </summary>
        CarProperties currentCarProp; 
		private int[] sumParts;



        //Methods

        public void Start()

        {
            // Needs an object with the car tag in the scene; if none is found, the .gameObject
            // access throws.
            car = GameObject.FindGameObjectWithTag(Tags.Car.ToString()).gameObject;

            // The index is cast to CarList and the member's name selects the properties; an index
            // with no CarList member turns into a numeric name.
            int t_currentCar = PlayerPrefsLogic.GetInt(PlayerPrefsLogic.Car);
            CarList tt_currentCar = (CarList) t_currentCar;
            currentCarProp = new CarProperties(tt_currentCar.ToString());

            // Part levels are stored as floats and truncated to int here; the current and saved
            // levels start out equal.
            savedTurbo = currentTurbo = (int) PlayerPrefsLogic.GetFloat(SponsorsAndPartsLogic.getPartPPName(Parts.TURBO));
            
			savedShocks = currentShocks =(int) PlayerPrefsLogic.GetFloat(SponsorsAndPartsLogic.getPartPPName(Parts.SHOCKS));
			
            savedEngine = currentEngine =(int) PlayerPrefsLogic.GetFloat(SponsorsAndPartsLogic.getPartPPName(Parts.ENGINE));
			
            savedTires = currentTires =(int) PlayerPrefsLogic.GetFloat(SponsorsAndPartsLogic.getPartPPName(Parts.TIRES));

            sumPoints = PlayerPrefsLogic.GetInt(PlayerPrefsLogic.PlayerPoints);
            // Every style is copied from skin, so skin must be assigned before Start. The cart
            // style uses ShoppingCartBg in all four states, so the button looks the same when
            // hovered or pressed.
            skinStyle = new GUIStyle(skin.button);
            skinStyle.normal.textColor = Color.white;
            skinStyle.fontSize = 28;
            shoppingCartBgStyle = new GUIStyle(skin.button);
            shoppingCartBgStyle.normal.background = (Texture2D) ShoppingCartBg;
            shoppingCartBgStyle.focused.background = (Texture2D) ShoppingCartBg;
            shoppingCartBgStyle.active.background = (Texture2D) ShoppingCartBg;
            shoppingCartBgStyle.hover.background = (Texture2D) ShoppingCartBg;
            shoppingCartBgStyle.fontSize = 25;
            shoppingCartBgStyle.alignment = TextAnchor.UpperCenter;
            shoppingCartPriceStyle = new GUIStyle(skin.label);
            shoppingCartPriceStyle.alignment = TextAnchor.LowerCenter;
            shoppingCartPriceStyle.fontSize = 25;
            shoppingCartPriceStyle.normal.background = null;
            shoppingCartPriceStyle.focused.background = null;
            shoppingCartPriceStyle.active.background = null;
            shoppingCartPriceStyle.hover.background = null;


            sumPointsStyle = new GUIStyle(skin.label);
            sumPointsStyle.alignment = TextAnchor.MiddleCenter;
            sumPointsStyle.normal.background = (Texture2D) SumPointsBg;
            sumPointsStyle.focused.background = (Texture2D) SumPointsBg;
            sumPointsStyle.active.background = (Texture2D) SumPointsBg;
            sumPointsStyle.hover.background = (Texture2D) SumPointsBg;
            sumPointsStyle.normal.textColor = SumPointsColor;
            sumPointsStyle.focused.textColor = SumPointsColor;
            sumPointsStyle.active.textColor = SumPointsColor;
            sumPointsStyle.hover.textColor = SumPointsColor;
        }

        public void OnGUI()
        {
            // PrintTopPartsIcons can change levels and spend before printSumPoints recomputes
            // newSumPoints, and the nav buttons come after it, so doSave stores the balance of
            // this pass.
            GUITemplate.RecalculateMatrix();
            GUI.skin = skin;
            PrintTopPartsIcons();
            printSumPoints();
            GUITemplate.PrintNavButtons(new Action(doSave),new Action(doBack),I2.Loc.ScriptLocalization.Get("Save"),I2.Loc.ScriptLocalization.Get("Back"),true);
            GUITemplate.PrintHeadLine((Texture2D) HeadLineTex,I2.Loc.ScriptLocalization.Get("CarSettings"));

			// Recomputed each pass from the car's base parts and the unsaved levels, passed in the
			// order shocks, turbo, engine, tires, so the spec shows purchases before they are
			// saved.
			sumParts = SponsorsAndPartsLogic.sumUpgrades(currentCarProp.Parts,new int[]{(int)currentShocks,(int)currentTurbo,(int)currentEngine,(int)currentTires});
			CarSpec.PrintCarSpec((Texture2D) SpecCarBg,sumParts);

            // Resets GUI.skin to the default so that later GUI code does not inherit this skin.
            GUI.skin = null;
        }

        public void printSumPoints()
        {
            // Example: with a balance of 500, engine spend 100 and turbo spend 150, this yields
            // 250, which is then shown and later saved.
            newSumPoints = sumPoints - PointsShocks - PointsTurbo - PointsTires - PointsEngine;
            // The bottom-right corner of the label sits 20 units in from OriginalWidth and 120
            // units above OriginalHeight.
            GUI.Label(new Rect(PlayerPrefsLogic.OriginalWidth - SumPointsBg.width - 20, PlayerPrefsLogic.OriginalHeight - SumPointsBg.height - 120, SumPointsBg.width, SumPointsBg.height), I2.Loc.ScriptLocalization.Get("Points")+":" + newSumPoints, sumPointsStyle);

         
        }


        /// <summary>
        /// Levels go back as floats, matching how Start reads them. The balance is saved as
        /// newSumPoints, so the spend is only deducted here.
        /// </summary>
        public void doSave()
        {
            PlayerPrefsLogic.SetFloat(SponsorsAndPartsLogic.getPartPPName(Parts.TURBO),currentTurbo);
            PlayerPrefsLogic.SetFloat(SponsorsAndPartsLogic.getPartPPName(Parts.SHOCKS),currentShocks);
            PlayerPrefsLogic.SetFloat(SponsorsAndPartsLogic.getPartPPName(Parts.ENGINE),currentEngine);
            PlayerPrefsLogic.SetFloat(SponsorsAndPartsLogic.getPartPPName(Parts.TIRES),currentTires);
            PlayerPrefsLogic.SetInt(PlayerPrefsLogic.PlayerPoints,newSumPoints);
            BackToMenu();
        }

        /// <summary>
        /// Leaves without writing anything, so all purchases made on this screen are discarded.
        /// </summary>
        public void doBack()
        {
            BackToMenu();
        }

        public void BackToMenu()
        {
            PlayerPrefsLogic.Loading("IntroMenu");
        }

        public int GetSumPoints()
        {
            // The start balance less the running spend, as printSumPoints shows it.
            return sumPoints - PointsShocks - PointsTurbo - PointsEngine - PointsTires;
        }



        public void PrintTopPartsIcons()
        {
            // The width fits the row exactly: four buttons of ShoppingCartBg.width + 20 plus three
            // 40-unit spaces add up to 4 × width + 200.
            GUILayout.BeginArea(new Rect(20, 20, ShoppingCartBg.width*4+200, ShoppingCartBg.height));
            GUILayout.BeginHorizontal();
            // Read before the buttons, so a pass draws the same elements as its layout pass.
            bool showNotEnoughPoints = notEnoughPoints;

            // A click buys only when a next level exists and its price is within the current
            // balance. Example: EnginePrice {0,100,250}, level 0, balance 300: the first click
            // reaches level 1, spend 100, balance 200; the next click fails because 250 > 200. A
            // click at the last level also sets notEnoughPoints.
            if (
                GUILayout.Button(
                    I2.Loc.ScriptLocalization.Get("Engine")+": " + (currentEngine + 1), shoppingCartBgStyle,
                    GUILayout.Width(ShoppingCartBg.width+20), GUILayout.Height(ShoppingCartBg.height)))
            {
                // This compares against newSumPoints as the previous pass or an earlier purchase
                // in this pass left it. Before the first printSumPoints call that value is still
                // 0.
                if (currentCarProp.EnginePrice.Length > currentEngine + 1 && currentCarProp.EnginePrice[currentEngine + 1] <= newSumPoints)
                {
                    currentEngine++;
                    PointsEngine += currentCarProp.EnginePrice[currentEngine];
                    newSumPoints = GetSumPoints();
                    notEnoughPoints = false;
                }
                else
                {
                    // Set on the click; from the next pass on the message is drawn after the
                    // buttons, until a part is bought.
                    notEnoughPoints = true;
                }
            }

            // The next level's price is drawn over the button just laid out, so this must come
            // directly after the button. Once the top level is reached, no price is drawn.
            if (currentCarProp.EnginePrice.Length > currentEngine + 1)
            {
                GUI.Label(GUILayoutUtility.GetLastRect(),currentCarProp.EnginePrice[currentEngine+1] + ",-" ,shoppingCartPriceStyle);
            }

            GUILayout.Space(40);
            // Follows the engine rule, using the turbo prices and turbo spend.
            if (
                GUILayout.Button(
                    I2.Loc.ScriptLocalization.Get("Turbo")+": " + (currentTurbo + 1), shoppingCartBgStyle,
                    GUILayout.Width(ShoppingCartBg.width+20), GUILayout.Height(ShoppingCartBg.height)))
            {
                if (currentCarProp.TurboPrice.Length > currentTurbo + 1 && currentCarProp.TurboPrice[currentTurbo + 1] <= newSumPoints)
                {
                    currentTurbo++;
                    PointsTurbo += currentCarProp.TurboPrice[currentTurbo];
                    newSumPoints = GetSumPoints();
                    notEnoughPoints = false;
                }
                else
                {
                    notEnoughPoints = true;
                }
            }

            if (currentCarProp.TurboPrice.Length > currentTurbo+1)
            {
                GUI.Label(GUILayoutUtility.GetLastRect(),currentCarProp.TurboPrice[currentTurbo+1] + ",-" ,shoppingCartPriceStyle);
            }


            GUILayout.Space(40);
            // Follows the same rule for shocks; an earlier purchase in this pass has already
            // lowered newSumPoints.
            if (
                GUILayout.Button(
                    I2.Loc.ScriptLocalization.Get("Shocks")+": " + (currentShocks + 1), shoppingCartBgStyle,
                    GUILayout.Width(ShoppingCartBg.width+20), GUILayout.Height(ShoppingCartBg.height)))
            {
                if (currentCarProp.ShocksPrice.Length > currentShocks + 1 && currentCarProp.ShocksPrice[currentShocks + 1] <= newSumPoints)
                {
                    currentShocks++;
                    PointsShocks += currentCarProp.ShocksPrice[currentShocks];
                    newSumPoints = GetSumPoints();
                    notEnoughPoints = false;
                }
                else
                {
                    notEnoughPoints = true;
                }
            }

            if (currentCarProp.ShocksPrice.Length > currentShocks+1)
                {
                    GUI.Label (GUILayoutUtility.GetLastRect(),currentCarProp.ShocksPrice[currentShocks+1] + ",-" ,shoppingCartPriceStyle);
                }


            GUILayout.Space(40);
            // Follows the same rule for tires, the last part in the row.
            if (
                GUILayout.Button(
                    I2.Loc.ScriptLocalization.Get("Tires")+": " + (currentTires + 1), shoppingCartBgStyle,
                    GUILayout.Width(ShoppingCartBg.width+20), GUILayout.Height(ShoppingCartBg.height)))
            {
                if (currentCarProp.TiresPrice.Length > currentTires + 1 && currentCarProp.TiresPrice[currentTires + 1] <= newSumPoints)
                {
                    currentTires++;
                    PointsTires += currentCarProp.TiresPrice[currentTires];
                    newSumPoints = GetSumPoints();
                    notEnoughPoints = false;
                }
                else
                {
                    notEnoughPoints = true;
                }
            }

            if (currentCarProp.TiresPrice.Length > currentTires+1)
                {
                    GUI.Label (GUILayoutUtility.GetLastRect(),currentCarProp.TiresPrice[currentTires+1] + ",-" ,shoppingCartPriceStyle);
                }
            
            // Because it uses the copy taken before the buttons, the box appears after the tires
            // button and only from the pass after the failed click.
            if (showNotEnoughPoints)
            {
                GUILayout.Box(I2.Loc.ScriptLocalization.Get("NotEnoughPoints"), skinStyle);
            }

            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
    }
}
