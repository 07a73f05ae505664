using UnityEngine;

/// <summary>
/// this script contains game logic and control over the game.
/// </summary> 
public class GameController : MonoBehaviour {
	
	/// <summary>
	/// π/180 and 180/π as floats.
	/// </summary>
	private float DEG2RAD = 0.017453292f;
	private float RAD2DEG = 57.295776f;
	
	private int noOfCoins = 20;				// no of coins present in the game.
	
	private int maxColoredCoins = 9;		// no of coins of each colour.
	
	#region "private variables of type int"
	private int screenWidth;
	private int screenHeight;
	private int screenWidthBy2;
	private int screenHeightBy2;
	private int fingerCount;
	private int noOfPocketedWhiteCoins;
	private int noOfPocketedBlackCoins;
	private int computerCoinIndex;
	private int noOfCoinsInTheCircle;
	private int strikerIndex;
	private int queenIndex;
	private int noOfCoinsPocketedInThisTurn;
	private int noOfWhitePocketedInThisTurn;
	private int noOfBlackPocketedInThisTurn;
	private int coinIndexArrayLength;
	private int strikerTempX;
	private int computerNoOfShot;
	private int coinSetRotationValue;
	private int winnerScore;
	/// <summary>
	/// Holds action across a pause so the game can resume where it stopped.
	/// </summary>
	public int preAction;
	public int action = -1;
	/// <summary>
	/// Indices of the non-striker coins near the striking side's baseline; only the first
	/// coinIndexArrayLength entries are valid.
	/// </summary>
	private int[] coinIndexArrayForStrikerPosition = new int[20];
	private int computerSelectedSpotToCoin;
	/// <summary>
	/// Step, in world units, of the computer's striker-spot search.
	/// </summary>
	private int computerScanStep = 2;
	#endregion
	
	#region "private variables of type float"
	private float dueCoinDistanceFromCircle;
	private float dueCoinPreferredX;
	private float dueCoinPreferredZ;
	private float scanAngleForDueCoin;
	private float touchRadius;
	private float strikerAngle;
	private float strikerOriginX;
	private float carromMenRadius;
	private float strikerRadius;
	private float holeRadius;
	/// <summary>
	/// Reassigned with a random range for every computer target.
	/// </summary>
	private float computerPullLength = 100f;
	private float stayStartTime;
	private float timeBetweenTheTurn = 1f;
	private float menuPositionGap;
	private float computerThinkingStartTime;
	private float rotationIndicatorStartingAngle;
	private float computerRotationVal;
	private float boardBoundaryRadius;
	#endregion
	
	#region "private variables of type bool"
	private bool rightSideLimitReached;
	private bool leftSideLimitReached;
	private bool whitePocketedInThisTurn;
	private bool blackPocketedInThisTurn;
	private bool queenPocketedInThisTurn;
	private bool strikerPocketedInThisTurn;
	/// <summary>
	/// True while a pocketed queen waits for the same side to cover it with an own coin.
	/// </summary>
	private bool queenCoveringShot;
	private bool forwardRotation = true;
	#endregion
	
	#region "private variables of type Vector"
	private Vector3 coinNormalScale = new Vector3(28, 1, 28);
	private Vector3 coinZoomOutScale = new Vector3(22, 1, 22);
	private Vector3 strikerNormalScale = new Vector3(33, 1, 33);
	private Vector3 strikerZoomOutScale = new Vector3(26, 1, 26);
	private Vector3 strikerInitPosition;
	private Vector3 preferredStrikerPosition;
	private Vector3 touchWorldPos;
	private Vector3 selectedComputerCoinPosition;
	private Vector3 selectedHoleToPocketComputerCoinPosition;
	private Vector3 strikerCollisionVector3 = new Vector3(0, 0, 0);
	/// <summary>
	/// Far out along z, out of view.
	/// </summary>
	private Vector3 hideRotationIndicator = new Vector3(0, 0, 3000);
	#endregion
	
	#region "private variables of type string"
	private string rotationAction = string.Empty;
	/// <summary>
	/// Moves through waitForActivatingStriker, positionTheStriker, pullTheStriker and
	/// strikerOnMovement.
	/// </summary>
	private string strikerAction = string.Empty;
	/// <summary>
	/// Becomes coinMovement after a shot and WaitToStopCoinMovement once every coin has stopped.
	/// </summary>
	private string boardAction = "idle";
	private string lastShownInstruction;
	private string preferredStrikerPositioningSide;
	private string strikeBy = "user";
	private string userCoin = "white";
	private string computerCoin = "black";
	/// <summary>
	/// Empty until a side covers the queen or is awarded it; then "user" or "computer".
	/// </summary>
	private string queenCoveredBy = string.Empty;
	private string tossWonBy = "user";
	private string winner = string.Empty;
	#endregion
	#region "private array variables"
	private Touch[] touchPhase; 
	/// <summary>
	/// Coins are simulated by hand in the XZ plane. p0 is where a coin starts a fixed step, p1
	/// where it ends, and vx, vy its displacement per step, with vy running along world z.
	/// Transforms only mirror p1.
	/// </summary>
	public CoinInfo[] coin = new CoinInfo[20];
	private CoinInfo[] computerCoinArray = new CoinInfo[10];
	/// <summary>
	/// Pocketed coins in pocketing order, with the queen counted in the row of the side that holds
	/// it. Entry i sits at the row's x plus i × menuPositionGap, and ten slots cover nine coins and
	/// the queen.
	/// </summary>
	private CoinInfo[] pocketedWhiteCoinsArray = new CoinInfo[10];
	private CoinInfo[] pocketedBlackCoinsArray = new CoinInfo[10];
	private CoinInfo[] coinsInTheCircleArray = new CoinInfo[20];
	/// <summary>
	/// Reset positions, pre-multiplied by MinScaleRatio.
	/// </summary>
	private Vector3[] savedCoinPosition = new Vector3[20];
	private Vector2 strikerScanPointLeftTop;
	private Vector2 strikerScanPointRightBottom;
	private GameObject[] coinArray = new GameObject[20];
	#endregion
	#region "private variables of type GameObject"
	private GameObject carromGameHolder;
	private GameObject coinsHolder;
	private GameObject programmingReferences;
	private GameObject striker;
	private GameObject directionArrow;
	private GameObject userLeftBoundary;
	private GameObject userRightBoundary;
	private GameObject computerLeftBoundary;
	private GameObject computerRightBoundary;
	private GameObject strikerPositionLeftBoundary;
	private GameObject strikerPositionRightBoundary;
	private GameObject boardLeftBottom;
	private GameObject boardLeftTop;
	private GameObject boardRightBottom;
	private GameObject boardRightTop;
	private GameObject leftBottomHole;
	private GameObject leftTopHole;
	private GameObject rightBottomHole;
	private GameObject rightTopHole;
	private GameObject userCoinMenuPositionGO;
	private GameObject aiCoinMenuPositionGO;
	private GameObject whiteCoinsMenuPositionGO;
	private GameObject blackCoinsMenuPositionGO;
	private GameObject whiteCoinIndicator;
	private GameObject blackCoinIndicator;
	private GameObject rotationIndicator;
	private GameObject instructions;
	#endregion
	
	public static GameController instance;
	public Transform GameHolder;
	public Camera GameCam;
	public GameObject ResultPage;
	
	void Awake()
	{
		// Set first so other scripts can reach this object through GameController.instance.
		instance = this;
		
		GameCam.gameObject.active = false;
		
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		coinsHolder = GameObject.Find("CoinsHolder");
		carromGameHolder = GameObject.Find("CarromGameHolder");
		programmingReferences = GameObject.Find("ProgrammingReferences");
		striker = GameObject.Find("Striker");
		userLeftBoundary = GameObject.Find("User_LeftBoundary");
		userRightBoundary = GameObject.Find("User_RightBoundary");
		computerLeftBoundary = GameObject.Find("Computer_LeftBoundary");
		computerRightBoundary = GameObject.Find("Computer_RightBoundary");
		boardLeftBottom = GameObject.Find("BoardLeftBottom");
		boardLeftTop = GameObject.Find("BoardLeftTop");
		boardRightBottom = GameObject.Find("BoardRightBottom");
		boardRightTop = GameObject.Find("BoardRightTop");
		leftBottomHole = GameObject.Find("Hole_LeftBottom");
		leftTopHole = GameObject.Find("Hole_LeftTop");
		rightBottomHole = GameObject.Find("Hole_RightBottom");
		rightTopHole = GameObject.Find("Hole_RightTop");
		userCoinMenuPositionGO = GameObject.Find("UserCoin_MenuPosition");
		aiCoinMenuPositionGO = GameObject.Find("AICoin_MenuPosition");
		directionArrow = GameObject.Find("DirectionArrow");
		whiteCoinIndicator = GameObject.Find("_WhiteCoinIndicator");
		blackCoinIndicator = GameObject.Find("_BlackCoinIndicator");
		rotationIndicator = GameObject.Find("_RotationIndicator");
		instructions = GameObject.Find("Instructions");

		instructions.transform.eulerAngles = new Vector3(0f, 0f, 180f);
		instructions.transform.position = new Vector3(0, 10, 3000f);
		
		directionArrow.SetActiveRecursively(false);

		// Read before GameHolder is scaled at the end of Awake, so it is multiplied by
		// MinScaleRatio here.
		strikerInitPosition = striker.transform.position * CONTROLLER.MinScaleRatio;
		
		carromMenRadius = 12f * CONTROLLER.MinScaleRatio;
		strikerRadius = 14.5f * CONTROLLER.MinScaleRatio;
		holeRadius = 16f * CONTROLLER.MinScaleRatio;
		// The radii must be set before GetCarromCoins copies them into each coin.
		GetCarromCoins();
		HideProgrammingRefs();
		
		// initialize the private variables that cannot be assigned manual readymade values as they are device specific screen size.
		touchRadius = 20f * CONTROLLER.MinScaleRatio;
		boardBoundaryRadius = 240f * CONTROLLER.MinScaleRatio;
		menuPositionGap = 34f * CONTROLLER.MinScaleRatio;
		computerPullLength = 100f * CONTROLLER.MinScaleRatio;
		screenWidthBy2 = screenWidth/2;
		screenHeightBy2 = screenHeight/2;
		
		// Must come after GetCarromCoins, which reads the unscaled positions.
		GameHolder.transform.localScale *= CONTROLLER.MinScaleRatio;
		ResultPage.gameObject.transform.position = CONTROLLER.HIDEPOS;
	}

	void Start () {
	}
	
	/// <summary>
	/// Hides the programming refs.
	/// </summary>
	private void HideProgrammingRefs()
	{
		programmingReferences.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Shows the instruction.
	/// </summary>
	/// <param name='show'>
	/// If set to <c>true</c> show.
	/// </param>
	/// <param name='showText'>
	/// Show text.
	/// </param>
	private void ShowInstruction(bool show, string showText){
		// z = 3000 puts the panel out of view. Each message is a horizontal band of one texture,
		// picked by the vertical offset.
		if(!show){
			instructions.transform.position = new Vector3(0, 10, 3000f);
		}
		else if(show){
			instructions.transform.position = new Vector3(0, 10, 260f) * CONTROLLER.MinScaleRatio;
			if(showText == "YourTurn"){
				instructions.renderer.material.mainTextureOffset = new Vector2(0, 0.7f);
			}
			else if(showText == "YouWonTheToss"){
				instructions.renderer.material.mainTextureOffset = new Vector2(0, 0.58f);
			}
			else if(showText == "MobileTurn"){
				instructions.renderer.material.mainTextureOffset = new Vector2(0, 0.86f);
			}
			else if(showText == "MobileWonTheToss"){
				instructions.renderer.material.mainTextureOffset = new Vector2(0, 0.44f);
			}
			else if(showText == "CoverTheQueen"){
				instructions.renderer.material.mainTextureOffset = new Vector2(0, 0.28f);
			}
			else if(showText == "Wait"){
				// A "Wait" never replaces a "Foul" on screen, so the foul message stays while the
				// coins settle.
				if(lastShownInstruction != "Foul"){
					instructions.renderer.material.mainTextureOffset = new Vector2(0, 0.15f);
				}
			}
			else if(showText == "Foul"){
				instructions.renderer.material.mainTextureOffset = new Vector2(0, 0.02f);
			}
			// This is recorded even for "Wait", so a second "Wait" in a row does show.
			lastShownInstruction = showText;
		}
	}
	
	/// <summary>
	/// Gets the carrom coins.
	/// </summary>
	private void GetCarromCoins()
	{
		// coin[] indices follow the hierarchy order of GetComponentsInChildren. Exactly noOfCoins
		// (20) matching children are expected, since every loop over coin[] reads all 20 and the
		// arrays hold no more.
		int cnt = 0;
		if(carromGameHolder != null)
		{
			Transform[] carromComponentsArray = carromGameHolder.GetComponentsInChildren<Transform>();
			foreach(Transform c in carromComponentsArray)
			{
				if(c.name == "Black" || c.name == "White" || c.name == "Queen" || c.name == "Striker")
				{
					coinArray[cnt] = c.gameObject;
					coin[cnt] = new CoinInfo();
					coin[cnt].clip = c.gameObject;
					coin[cnt].type = c.name;
					coin[cnt].p0 = new Vector2(c.position.x, c.position.z);
					coin[cnt].p1 = new Vector2(c.position.x, c.position.z);
					// GameHolder is scaled by MinScaleRatio at the end of Awake, after this runs,
					// so the saved reset positions are pre-multiplied by the same ratio. p0 and p1
					// stay unscaled until UpdateCoinVectors refreshes them before the first shot.
					savedCoinPosition[cnt] = c.position * CONTROLLER.MinScaleRatio;
					coin[cnt].coinStatus = "onBoard";
					
					if(c.name == "Queen")
					{
						queenIndex = cnt;
					}
					
					if(c.name != "Striker")
					{
						coin[cnt].r = carromMenRadius;	// collision radius
						// Every coin but the striker goes under coinsHolder, so rotating that
						// holder turns the whole set while the striker stays put.
						c.parent = coinsHolder.transform;
					}
					else
					{
						coin[cnt].r = strikerRadius;		// collision radius
						strikerIndex = cnt;
					}
					// Fills vx and vy (zero here), len and the unit vectors.
					UpdateVector(coin[cnt], true);
					cnt++;
				}
			}
		}
	}
	
	/// <summary>
	/// Inits the game according to the device screen size by calling similar scripts.
	/// </summary>
	public void Init(){
		winner = string.Empty;
		winnerScore = 0;
		strikerAction = "waitForActivatingStriker";
		
		noOfPocketedWhiteCoins = 0;
		noOfPocketedBlackCoins = 0;
		queenCoveredBy = string.Empty;
		queenCoveringShot = false;
		
		computerNoOfShot = 0;
		forwardRotation = true;
		computerRotationVal = 0f;
		// The toss sets strikeBy, which ChangeStrikerScanReferences reads. CheckForAdSpacing then
		// keeps the indicator x positions chosen by the toss and moves them only in z.
		TossResultSettings();
		ChangeStrikerScanReferences();
		CheckForAdSpacing();
	}
	
	/// <summary>
	/// this function allots user or computer to strike first based on Random coin toss (Random.Range(0, 100)). From this function we will get a tossWonBy string which has a value either "user" or "computer".
	/// FROM THIS TOSS USER AND COMPUTER WILL GET, 
	/// 1 - WHITE OR BLACK COINS ("white" for user then "black" for computer or "black" for user then "white" for computer).
	/// 2 - THE ANGLE AT WHICH THE COMPUTER'S ROTATION OF THE COINS STOPS, STORED IN A VARIABLE "coinSetRotationValue".
	/// STRIKINGBY USER:
	/// 1. if the toss is won by user we set strikeBy to "user".
	/// 2. then initialize two variables i.e. whiteCoins and blackCoins which will store respective coin's menu position in the carrom board.
	/// 3. initialize user and computer coins based on the toss result.
	/// 4. then move striker to initial position. do the same to respective coins menu indicator.
	/// 5. then update action "rotationAction" to "waitForRotation" & show appropriate message.
	/// 6. then set coinSetRotationValue to 0, the angle at which the rotation in the FixedUpdate stops.
	/// 7. then action "100", the coins are rotated on board, after which the user is allowed to rotate them (action "0").
	/// STRIKINGBY COMPUTER:
	/// 1. if the toss is won by computer so computer should strike first, in this scenario we show different instruction. Set striker at a random position on the computer's side.
	/// 2. then set strikeBy to "computer".
	/// 3. set some more variables like whiteCoins and blackCoins variables as we did above.
	/// 4. initialize user and computer coins based on the toss result.
	/// 5. set a random "coinSetRotationValue", the angle at which the computer's rotation of the coins stops.
	/// 6. action with which we can allow comptuer to rotate all the coins on board i.e. "100".
	/// </summary>
	private void TossResultSettings(){
		// Random.Range(0, 100) with ints gives 0 to 99, so each side wins half the time. The toss
		// winner plays white and strikes first.
		if(Random.Range(0, 100)<50){
			tossWonBy = "user";
		}
		else{
			tossWonBy = "computer";
		}
		
		if(tossWonBy == "user")
		{
			strikeBy ="user";
			whiteCoinsMenuPositionGO = userCoinMenuPositionGO;
			blackCoinsMenuPositionGO = aiCoinMenuPositionGO;
			userCoin 	= "white";
			computerCoin = "black";
			
			// The user's striker sits on the -z side, the computer's on +z.
			striker.transform.position = new Vector3(strikerInitPosition.x, 0f, -Mathf.Abs(strikerInitPosition.z));
			whiteCoinIndicator.transform.position = new Vector3(-165f, 0f, 317.5f) * CONTROLLER.MinScaleRatio;
			blackCoinIndicator.transform.position = new Vector3(165f, 0f, 317.5f) * CONTROLLER.MinScaleRatio;
			rotationIndicator.transform.position = new Vector3(0f, 0f, 0f);
			GetComputerCoinsOnBoard();
			
			rotationAction = "waitForRotation";
			ShowInstruction(true, "YouWonTheToss");
			coinSetRotationValue = 0;
			// Both branches start with the computer swinging the coin set (action 100). A
			// coinSetRotationValue of 0 returns the set to its start before the user gets to
			// rotate it.
			action = 100;
		}
		else
		{
			strikeBy ="computer";
			whiteCoinsMenuPositionGO = aiCoinMenuPositionGO;
			blackCoinsMenuPositionGO = userCoinMenuPositionGO;
			userCoin 	= "black";
			computerCoin = "white";

			float strikerPositionX = Random.Range(-110f * CONTROLLER.MinScaleRatio, 110f * CONTROLLER.MinScaleRatio);
			striker.transform.position = new Vector3(strikerPositionX,0f, Mathf.Abs(strikerInitPosition.z));
			whiteCoinIndicator.transform.position = new Vector3(165f, 0f, 317.5f) * CONTROLLER.MinScaleRatio;
			blackCoinIndicator.transform.position = new Vector3(-165f, 0f, 317.5f) * CONTROLLER.MinScaleRatio;
			rotationIndicator.transform.position = new Vector3(0f, 0f, 0f);
			
			ShowInstruction(true, "MobileWonTheToss");
			GetComputerCoinsOnBoard();
			// Random.Range(10, 20) gives 10 to 19 degrees; the swing stops at the first even value
			// at or below it.
			coinSetRotationValue = Random.Range(10, 20);
			action = 100;
		}
	}
	
	/// <summary>
	/// Gets the computer coins on board.
	/// </summary>
	private void GetComputerCoinsOnBoard(){
		// Builds computerCoinArray, the order in which targets are tried: the queen first while it
		// is on board, then the computer's own coins zone by zone. Ten slots cover the queen and
		// nine coins.
		computerCoinIndex = 0;
		
		if(coin[queenIndex].coinStatus == "onBoard"){
			computerCoinArray[computerCoinIndex] = coin[queenIndex];
			computerCoinIndex ++;
		}
		
		CoinInfo[] shortestAreaCoins = new CoinInfo[20];
		CoinInfo[] shortestAreaOppCoins = new CoinInfo[20];
		CoinInfo[] largestAreaCoins = new CoinInfo[20];
		CoinInfo[] largestAreaOppCoins = new CoinInfo[20];
		CoinInfo[] mediumAreaCoins = new CoinInfo[20];
		CoinInfo[] mediumAreaOppCoins = new CoinInfo[20];
			
		int noOfCoinsInShortestArea = 0;
		int noOfCoinsInShortestAreaOpp = 0;
		int noOfCoinsInLargestArea = 0;
		int noOfCoinsInLargestAreaOpp = 0;
		int noOfCoinsInMediumArea = 0;
		int noOfCoinsInMediumAreaOpp = 0;
		
		int noOfSACoins = 0;
		int noOfSAOPPCoins = 0;
		int noOfLACoins = 0;
		int noOfLAOPPCoins = 0;
		int noOfMACoins = 0;
		int noOfMAOPPCoins = 0;
		
		for (int i = 0; i < noOfCoins; i++){
			CoinInfo currentCoin = coin[i];
			if(currentCoin.coinStatus == "onBoard"){
				// Zones are set by z against the computer's baseline: at least strikerRadius +
				// carromMenRadius below it, at least that much above it, or within that band. Each
				// zone is split at x = 0, with x = 0 counting in the first half.
				if(currentCoin.clip.transform.position.x >= 0 && currentCoin.clip.transform.position.z <= computerRightBoundary.transform.position.z - (strikerRadius + carromMenRadius)){	// 1- smallest	
					noOfCoinsInShortestArea ++;
					if((computerCoin == "white" && currentCoin.type == "White") || (computerCoin == "black" && currentCoin.type == "Black" )){
						shortestAreaCoins[noOfSACoins] = currentCoin;
						noOfSACoins ++;
					}
				}
				else if(currentCoin.clip.transform.position.x <0 && currentCoin.clip.transform.position.z <= computerRightBoundary.transform.position.z - (strikerRadius + carromMenRadius)){	// 2- smallest	
					noOfCoinsInShortestAreaOpp ++;
					if((computerCoin == "white" && currentCoin.type == "White") || (computerCoin == "black" && currentCoin.type == "Black" )){
						shortestAreaOppCoins[noOfSAOPPCoins] = currentCoin;
						noOfSAOPPCoins ++;
					}
				}
				else if(currentCoin.clip.transform.position.x >= 0 && currentCoin.clip.transform.position.z >= computerRightBoundary.transform.position.z + (strikerRadius + carromMenRadius)){	// 1- largest	
					noOfCoinsInLargestArea ++;
					if((computerCoin == "white" && currentCoin.type == "White") || (computerCoin == "black" && currentCoin.type == "Black" )){
						largestAreaCoins[noOfLACoins] = currentCoin;
						noOfLACoins ++;
					}
				}
				else if(currentCoin.clip.transform.position.x <0 && currentCoin.clip.transform.position.z >= computerRightBoundary.transform.position.z + (strikerRadius + carromMenRadius)){	// 2- largest	
					noOfCoinsInLargestAreaOpp ++;
					if((computerCoin == "white" && currentCoin.type == "White") || (computerCoin == "black" && currentCoin.type == "Black" )){
						largestAreaOppCoins[noOfLAOPPCoins] = currentCoin;
						noOfLAOPPCoins ++;
					}
				}
				else if(currentCoin.clip.transform.position.x >= 0){	// 1- medium	
					noOfCoinsInMediumArea ++;
					if((computerCoin == "white" && currentCoin.type == "White") || (computerCoin == "black" && currentCoin.type == "Black" )){
						mediumAreaCoins[noOfMACoins] = currentCoin;
						noOfMACoins ++;
					}
				}
				else if(currentCoin.clip.transform.position.x <0){	// 2- medium
					noOfCoinsInMediumAreaOpp ++;
					if((computerCoin == "white" && currentCoin.type == "White") || (computerCoin == "black" && currentCoin.type == "Black" )){
						mediumAreaOppCoins[noOfMAOPPCoins] = currentCoin;
						noOfMAOPPCoins ++;
					}
				}
			}
		}
		
		// Within each zone pair, the half holding fewer of the computer's coins comes first; on a
		// tie the x ≥ 0 half leads. Zones go in the order shortest, largest, medium.
		if(noOfSACoins <= noOfSAOPPCoins){
			for(int i = 0; i < noOfSACoins; i++){
				computerCoinArray[computerCoinIndex] = shortestAreaCoins[i];
				computerCoinIndex ++;
			}
			for(int i = 0; i < noOfSAOPPCoins; i++){
				computerCoinArray[computerCoinIndex] = shortestAreaOppCoins[i];
				computerCoinIndex ++;
			}
		}
		else{
			for(int i = 0; i < noOfSAOPPCoins; i++){
				computerCoinArray[computerCoinIndex] = shortestAreaOppCoins[i];
				computerCoinIndex ++;
			}
			for(int i = 0; i < noOfSACoins; i++){
				computerCoinArray[computerCoinIndex] = shortestAreaCoins[i];
				computerCoinIndex ++;
			}
		}
				
		// largest area
		if(noOfLACoins <= noOfLAOPPCoins){
			for(int i = 0; i < noOfLACoins; i++){
				computerCoinArray[computerCoinIndex] = largestAreaCoins[i];
				computerCoinIndex ++;
			}
			for(int i = 0; i < noOfLAOPPCoins; i++){
				computerCoinArray[computerCoinIndex] = largestAreaOppCoins[i];
				computerCoinIndex ++;
			}
		}
		else{
			for(int i = 0; i < noOfLAOPPCoins; i++){
				computerCoinArray[computerCoinIndex] = largestAreaOppCoins[i];
				computerCoinIndex ++;
			}
			for(int i = 0; i < noOfLACoins; i++){
				computerCoinArray[computerCoinIndex] = largestAreaCoins[i];
				computerCoinIndex ++;
			}
		}
		
		// medium area
		if(noOfMACoins <= noOfMAOPPCoins){
			for(int i = 0; i < noOfMACoins; i++){
				computerCoinArray[computerCoinIndex] = mediumAreaCoins[i];
				computerCoinIndex ++;
			}
			for(int i = 0; i < noOfMAOPPCoins; i++){
				computerCoinArray[computerCoinIndex] = mediumAreaOppCoins[i];
				computerCoinIndex ++;
			}
		}
		else{
			for(int i = 0; i < noOfMAOPPCoins; i++){
				computerCoinArray[computerCoinIndex] = mediumAreaOppCoins[i];
				computerCoinIndex ++;
			}
			for(int i = 0; i < noOfMACoins; i++){
				computerCoinArray[computerCoinIndex] = mediumAreaCoins[i];
				computerCoinIndex ++;
			}
		}
	}
	
	/// <summary>
	/// Fixeds the update.
	/// </summary>
	private void FixedUpdate () {
		// action drives the turn. 100: the computer swings the set; 0: the user rotates it; 1:
		// striker handling; 2: coin simulation until the turn resolves; 11: computer thinking
		// delay; -1: stopped, paused or game over.
		switch (action){
		case -1: // game is over or paused.
			break;
		
		case 0: // allow user to rotate the entire coins.
			AllowUserToRotateEntireCoins();
			break;
		
		case 1: // allow user to strike.
			StrikerAction();
			break;
		
		case 2: // update coins.
			UpdateCoins();
			break;
		
		case 11: // update computer striking parameters.
			WaitAndStrikeComputerTurn();
			break;
		case 100: // this is similar to case 0 but this is specific to computer, where the coins are being rotated by mobile device.
			AllowComputerToRotateEntireCoins();
			break;
		}
		// Runs every step in play. AnnounceTheWinner clears winner after showing it, so the result
		// appears once.
		if( CONTROLLER.isInGame ){
			AnnounceTheWinner();
		}
	}
	
	/// <summary>
	/// Checks the HW input every frame, a key press is seen in its own frame only.
	/// </summary>
	private void Update () {
		if( CONTROLLER.isInGame ){
			CheckHWInput();
		}
	}
	
	/// <summary>
	/// Checks the HW input, if back button pressed game will go to pause condition
	/// </summary>
	/// 
	private void CheckHWInput(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			GameCam.gameObject.active = false;
			GameModeUI.instance.RenderingCamera.gameObject.active = true;
			GameModeUI.instance.Camera2.gameObject.active = true;
			// preAction keeps the interrupted state so a resume can restore it, while action -1
			// freezes FixedUpdate.
			preAction = action;
			action = -1;
			CONTROLLER.isInGame = false;
			CONTROLLER.isPaused = true;
			PauseEZ.instance.ShowPauseMenu();
			// Lets the device sleep again while paused.
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
	}
	
	
	/// <summary>
	/// Pauses the game when the application is moved in suspend state
	/// </summary>
	/// 
	public void ApplicationPauseOnSuspend(){
		if(CONTROLLER.isInGame){
			GameCam.gameObject.active = false;
			GameModeUI.instance.RenderingCamera.gameObject.active = true;
			GameModeUI.instance.Camera2.gameObject.active = true;
			preAction = action;
			action = -1;
			CONTROLLER.isInGame = false;
			CONTROLLER.isPaused = true;
			PauseUI.instance.ShowPauseMenu();
		}
	}
	
	/// <summary>
	/// Unity tells the script that the application is moved in or out of suspend state
	/// </summary>
	/// 
	void OnApplicationPause(bool pauseStatus){
		// Only the move into the background is handled; resuming goes through the pause menu.
		if(pauseStatus){
			ApplicationPauseOnSuspend();
		}
	}
	
	/// <summary>
	/// Resets the game when the play another game is selected from pan
	/// </summary>
	/// 
	public void ResetTheGame(){
		directionArrow.SetActiveRecursively(false);
		rotationAction = "waitForRotation";
		rotationIndicator.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		// The holder's rotation must be reset before the loop writes world positions, since the
		// coins are its children and would move with it.
		coinsHolder.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		
		// restore original position for the coins.
		for (int i = 0; i < noOfCoins; i++){
			coin[i].vx = 0;
			coin[i].vy = 0;
			coin[i].p0 = new Vector2(savedCoinPosition[i].x, savedCoinPosition[i].z);
			coin[i].p1 = coin[i].p0;
			coin[i].clip.transform.position = new Vector3(savedCoinPosition[i].x, 0f, savedCoinPosition[i].z);
			coin[i].coinStatus = "onBoard";
			if(coin[i].type != "Striker"){
				coin[i].clip.transform.localScale = coinNormalScale;
			}
			else{
				coin[i].clip.transform.localScale = strikerNormalScale;
			}
		}
		// Init zeroes the pocketed counts, so old entries in the pocketed arrays become
		// unreachable rather than cleared.
		Init();
	}
	
	private void CheckForAdSpacing(){
		GameObject _playerCoinCounting = GameObject.Find("GameHolder/CarromGameHolder/PlayerCoinDetail");
		// With an ad shown, the counters move toward -z by 23 and 23.5 (310 and 294 instead of 333
		// and 317.5, scaled).
		if(CONTROLLER.adRecieved){
			_playerCoinCounting.gameObject.transform.position = new Vector3(0, -2f, 310f * CONTROLLER.MinScaleRatio);
			whiteCoinIndicator.transform.position = new Vector3(whiteCoinIndicator.transform.position.x, 0, 294 * CONTROLLER.MinScaleRatio);
			blackCoinIndicator.transform.position = new Vector3(blackCoinIndicator.transform.position.x, 0f, 294f * CONTROLLER.MinScaleRatio);
		}
		else if(!CONTROLLER.adRecieved){
			_playerCoinCounting.gameObject.transform.position = new Vector3(0, -2f, 333f * CONTROLLER.MinScaleRatio);
			whiteCoinIndicator.transform.position = new Vector3(whiteCoinIndicator.transform.position.x, 0, 317.5f * CONTROLLER.MinScaleRatio);
			blackCoinIndicator.transform.position = new Vector3(blackCoinIndicator.transform.position.x, 0f, 317.5f * CONTROLLER.MinScaleRatio);		
		}
	}
	
	/// <summary>
	/// Allows the user to rotate entire coins.
	/// </summary>
	private void AllowUserToRotateEntireCoins(){
		if(CONTROLLER.isInGame){
			// check for player click
			if(Input.GetMouseButton(0)){
				Vector2 inputPosition= Input.mousePosition;
				Vector3 screenVector3 = new Vector3(inputPosition.x, 0, inputPosition.y);
				Vector3 worldVector3 = ConvertScreenToWorldCoordinates(screenVector3);
				if(rotationAction == "waitForRotation"){
					rotationAction = "onRotation";
					// The first touch only records a start angle. The set then turns by the
					// finger's angle change around the centre, measured from that start rather
					// than added up over steps.
					rotationIndicatorStartingAngle = AngleBetweenTwoVectors(new Vector3(0,0,0),worldVector3);
				}
				else if(rotationAction == "onRotation"){
					float difference = AngleBetweenTwoVectors(new Vector3(0,0,0),worldVector3) - rotationIndicatorStartingAngle;
					rotationIndicator.transform.eulerAngles = new Vector3(0f, difference, 0f);
					coinsHolder.transform.eulerAngles = new Vector3(0f, difference, 0f);
				}
			}
			else if(!Input.GetMouseButton(0) && rotationAction == "onRotation"){
				// Rotation is allowed once. Releasing hands over to striking (action 1), with
				// rotationAction left at onRotation.
				ShowInstruction(true, "YourTurn");
				rotationIndicator.transform.position = hideRotationIndicator;
				// Rotation moved the transforms only, so p0 and p1 are refreshed before the first
				// shot.
				UpdateCoinVectors();
				action = 1;
			}
		}
	}
	
	/// <summary>
	/// Swings coinsHolder from 0 up to 60 and back down in 2° steps, one per fixed step. For a
	/// coinSetRotationValue of 14 that is 30 steps up and 23 down, ending at exactly 14.
	/// </summary>
	private void AllowComputerToRotateEntireCoins(){
		if(forwardRotation){
			computerRotationVal += 2f;
			if(computerRotationVal >= 60){
				forwardRotation = false;
			}
		}
		else if(!forwardRotation){
			computerRotationVal -= 2f;
			if(computerRotationVal <= coinSetRotationValue){
				// After a computer toss win, the computer's first shot is prepared here. After a
				// user win, the user takes over rotation with action 0.
				if(tossWonBy == "computer"){
					rotationIndicator.transform.position = hideRotationIndicator;
					ShowInstruction(true, "MobileTurn");
					// Rotating the holder moves the transforms but not p0 and p1, so they are
					// copied back before any physics.
					UpdateCoinVectors();
					SetComputerStrikingParameters();
					action = 11;
				}
				else{
					action = 0;
				}
			}
		}
		rotationIndicator.transform.eulerAngles = new Vector3(0f, computerRotationVal, 0f);
		coinsHolder.transform.eulerAngles = new Vector3(0f, computerRotationVal, 0f);
	}
	
	/// <summary>
	/// Updates the coin vectors.
	/// </summary>
	private void UpdateCoinVectors(){
		// Copies the transforms into p0 and p1. This is needed after any move made through
		// transforms, such as rotating coinsHolder.
		for (int i = 0; i < noOfCoins; i++){
			coin[i].p0 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
			coin[i].p1 = new Vector2(coin[i].clip.transform.position.x, coin[i].clip.transform.position.z);
		}
	}
	
	/// <summary>
	/// Allows the user to strike if its his turn.
	/// </summary>
	private void StrikerAction(){
		if(CONTROLLER.isInGame){
			// check for player click
			if(Input.GetMouseButton(0) && strikeBy == "user"){
				
				Vector2 inputPosition= Input.mousePosition;
				Vector3 screenVector3 = new Vector3(inputPosition.x, 0, inputPosition.y);
				touchWorldPos = ConvertScreenToWorldCoordinates(screenVector3);
				
				// Dragging starts only from a touch within touchRadius (20, scaled) of the
				// striker.
				if(strikerAction == "waitForActivatingStriker" && DistanceBetweenTwoVector2s(touchWorldPos, striker.transform.position) < touchRadius){
					ShowInstruction(false, string.Empty);
					strikerAction = "positionTheStriker";
				}
				
				if(strikerAction == "positionTheStriker" || strikerAction == "pullTheStriker"){
					if(strikerAction == "positionTheStriker"){
						float position;
						Vector3 currentPosition = striker.transform.position;
						// The striker eases a fifth of the way to the finger's x each step; a gap
						// of 50 moves it 10.
						position = striker.transform.position.x - (((striker.transform.position.x - touchWorldPos.x))/5);
						
						striker.transform.position = new Vector3(position, currentPosition.y, currentPosition.z);
						// This keeps the striker between the user's baseline ends.
						if(striker.transform.position.x < userLeftBoundary.transform.position.x){
							striker.transform.position = new Vector3(userLeftBoundary.transform.position.x, currentPosition.y, currentPosition.z);
						}
						else if(striker.transform.position.x > userRightBoundary.transform.position.x){
							striker.transform.position = new Vector3(userRightBoundary.transform.position.x, currentPosition.y, currentPosition.z);
						}
						
						float distance = striker.transform.position.z - touchWorldPos.z;
						// Dragging more than 30 (scaled) toward -z from the striker starts the
						// pull. The striker is first moved clear of any coin it overlaps, and only
						// then is the arrow placed on it.
						if(distance > 30f * CONTROLLER.MinScaleRatio){
							strikerAction = "pullTheStriker";
							
							coinIndexArrayLength = 0; //reset;
							// The scan list is appended to, so coinIndexArrayLength is reset just
							// before rebuilding it.
							GetCoinsIndexToBeScanForStrikerPosition();
							preferredStrikerPositioningSide = "right";
							strikerTempX = 1;
							strikerOriginX = striker.transform.position.x;
							preferredStrikerPosition = striker.transform.position;
							rightSideLimitReached = false;
							leftSideLimitReached = false;
							
							PositionTheStriker(); // here position the striker, if it is not 
							
							if(CONTROLLER.guideLineOn){
								directionArrow.SetActiveRecursively(true);
							}
							directionArrow.transform.position = striker.transform.position;
							directionArrow.transform.localScale = new Vector3(29, 1f, 9f * CONTROLLER.MinScaleRatio);
						}
					}
					
					if(strikerAction == "pullTheStriker"){
						float distance = DistanceBetweenTwoVector2s(striker.transform.position, touchWorldPos);
						// The angle runs from the finger to the striker, so the arrow points along
						// the shot, opposite the pull.
						strikerAngle = AngleBetweenTwoVectors(striker.transform.position, touchWorldPos);
						
						directionArrow.transform.eulerAngles = new Vector3(0f, strikerAngle ,0f);
						if(distance <= 100f * CONTROLLER.MinScaleRatio){
							// Arrow length grows linearly from 9 at a 30 pull to 29 at 100. At a
							// MinScaleRatio of 1, a 65 pull gives 9 + 35/70 × 20 = 19.
							float arrowHeight = 9f * CONTROLLER.MinScaleRatio + ((distance - 30f * CONTROLLER.MinScaleRatio)/(70f * CONTROLLER.MinScaleRatio))*20;
							directionArrow.transform.localScale = new Vector3(29, 1.0f, arrowHeight);
						}
						// Coming back within 30 of the striker cancels the pull and hides the
						// arrow.
						if(distance < 30f * CONTROLLER.MinScaleRatio){
							strikerAction = "positionTheStriker";
							directionArrow.SetActiveRecursively(false);
						}
					}
				}
			}
			else if(!Input.GetMouseButton(0) && strikeBy == "user" || strikeBy == "computer"){
				// For the computer this branch runs every step regardless of touch, so the shot
				// fires on the first step after WaitAndStrikeComputerTurn switches to
				// pullTheStriker.
				if(strikerAction == "pullTheStriker"){
					// The per-turn counters must be cleared before action 2, since OnHole counts
					// into them while the coins move.
					noOfWhitePocketedInThisTurn = 0;
					noOfBlackPocketedInThisTurn = 0;
					
					noOfCoinsPocketedInThisTurn = 0;
					whitePocketedInThisTurn = false;
					blackPocketedInThisTurn = false;
					queenPocketedInThisTurn = false;
					strikerPocketedInThisTurn = false;
					
					directionArrow.SetActiveRecursively(false);
					strikerAction = "strikerOnMovement";					
					coin[strikerIndex].p0 = new Vector2(striker.transform.position.x, striker.transform.position.z);
					// Shot velocity is a fifth of the pull, scaled. A pull of 100 at a
					// MinScaleRatio of 1 gives 20 per step; anything above 150 is capped at 30
					// below.
					float diffPosX = (striker.transform.position.x - touchWorldPos.x)/5 * CONTROLLER.MinScaleRatio;
					float diffPosZ = (striker.transform.position.z - touchWorldPos.z)/5 * CONTROLLER.MinScaleRatio;
					
					float len = Mathf.Sqrt(diffPosX*diffPosX + diffPosZ*diffPosZ);
					if(len > 30f * CONTROLLER.MinScaleRatio){
						diffPosX = diffPosX/len * ( 30f * CONTROLLER.MinScaleRatio);
						diffPosZ = diffPosZ/len * ( 30f * CONTROLLER.MinScaleRatio);
						
						len = Mathf.Sqrt(diffPosX*diffPosX + diffPosZ*diffPosZ);
					}
					Debug.Log("PowerLength :: " + len);
					// Setting p1 = p0 + velocity lets UpdateVector derive vx and vy from the two
					// points, loading the shot into the same model as every other coin.
					coin[strikerIndex].p1 = coin[strikerIndex].p0 + new Vector2(diffPosX, diffPosZ);	// this is new position with modification to velocity
					UpdateVector(coin[strikerIndex], true);
					
					boardAction = "coinMovement";
					
					if(CONTROLLER.soundOn){
						// Volume is shot speed over 30, so it reaches 1 at the cap for a
						// MinScaleRatio of 1.
						SoundController.instance.PlaySound("strikerRelease", len/30f);
					}
					action = 2;
				}
				else if(strikerAction != "waitForActivatingStriker"){
					// Releasing before a pull returns to waiting and reseats the striker clear of
					// coins.
					strikerAction = "waitForActivatingStriker";
					
					coinIndexArrayLength = 0; //reset;
					GetCoinsIndexToBeScanForStrikerPosition();
					preferredStrikerPositioningSide = "right";
					strikerTempX = 1;
					strikerOriginX = striker.transform.position.x;
					preferredStrikerPosition = striker.transform.position;
					rightSideLimitReached = false;
					leftSideLimitReached = false;
					
					PositionTheStriker(); // here position the striker, if it is not 
				}
			}
		}
	}
	
	/// <summary>
	/// Updates the vector.
	/// </summary>
	/// <param name='v'>
	/// V.
	/// </param>
	/// <param name='fromPoints'>
	/// From points.
	/// </param>
	private void UpdateVector(CoinInfo v, bool fromPoints){
		if(fromPoints){
			v.vx = v.p1.x - v.p0.x;
			v.vy = v.p1.y - v.p0.y;
		}
		else{
			// Damping is per fixed step. UpdateCoins and DrawAll both call this with fromPoints
			// false, so a moving coin is scaled by 0.99 twice per step (0.9801). At that rate a
			// speed of 30 drops under the 0.5 cut-off after about 204 steps.
			v.vx *= 0.99f;
			v.vy *= 0.99f;
			float len = Mathf.Sqrt(v.vx * v.vx + v.vy * v.vy);
			// Below 0.5 units per step the coin is stopped outright. The turn can only end once
			// every coin's vx and vy are exactly 0, and this cut-off is what gets them there.
			if(len<0.5){
				v.vx = 0;
				v.vy = 0;
			}
			v.p1.x = v.p0.x + v.vx;
			v.p1.y = v.p0.y + v.vy;			
		}
		
		// Coins on the menu skip the wall clamp, so it can never pull one off its menu slot.
		if(v.coinStatus != "onMenu"){
			HoldVector(v);
		}
		// MakeVector runs after HoldVector so the unit vectors reflect any velocity the walls just
		// flipped, and CheckHolesVector tests the clamped position.
		MakeVector(v);
		CheckHolesVector(v);
	}
	
	/// <summary>
	/// Checks the and play board collision sound.
	/// </summary>
	/// <param name='v'>
	/// V.
	/// </param>
	private void CheckAndPlayBoardCollisionSound(CoinInfo v){
		if(CONTROLLER.soundOn){
			// Only onBoard coins faster than 5 per step make a sound; volume is speed / 30, capped
			// at 1.
			if((v.coinStatus == "onBoard") && (v.len > 5f)){
				float volume =v.len/30f;
				
				if(volume>1.0f){
					volume =1.0f;				
				}
				SoundController.instance.PlaySound("coinHit2", volume) ;
			}
		}
	}
	
	/// <summary>
	/// Checks the and play coin collision sound.
	/// </summary>
	/// <param name='collisionSpeed'>
	/// Collision speed.
	/// </param>
	private void CheckAndPlayCoinCollisionSound(float collisionSpeed){
		if(CONTROLLER.soundOn){
			// Volume is the given speed / 25, capped at 1; at 2.5 or slower nothing plays.
			float volume =collisionSpeed/25f;
			if(volume>1.0f){
				volume =1.0f;				
			}			
			if(volume>0.1){
				SoundController.instance.PlaySound("coinHit1", volume) ;
			}
		}
	}
	
	/// <summary>
	/// Holds the vector.
	/// </summary>
	/// <param name='v'>
	/// V.
	/// </param>
	private void HoldVector(CoinInfo v){
	
		// p1 is clamped so the coin's edge, not its centre, rests on the wall; its centre stays r
		// inside.
		if(v.p1.x > boardRightTop.transform.position.x - v.r){
			v.p1.x = boardRightTop.transform.position.x - v.r;
			// The sign is forced rather than negated, so a coin already moving back from the wall
			// is not turned around again.
			v.vx = -Mathf.Abs(v.vx);
			
			CheckAndPlayBoardCollisionSound(v);
		}
		else if(v.p1.x < boardLeftBottom.transform.position.x + v.r){
			v.p1.x = boardLeftBottom.transform.position.x + v.r;
			v.vx = Mathf.Abs(v.vx);
			
			CheckAndPlayBoardCollisionSound(v);
		}
		if(v.p1.y > boardRightTop.transform.position.z - v.r){
			v.p1.y = boardRightTop.transform.position.z - v.r;
			v.vy = -Mathf.Abs(v.vy);
			
			CheckAndPlayBoardCollisionSound(v);
		}
		else if(v.p1.y < boardLeftBottom.transform.position.z + v.r){
			v.p1.y = boardLeftBottom.transform.position.z + v.r;
			v.vy = Mathf.Abs(v.vy);
			
			CheckAndPlayBoardCollisionSound(v);
		}
	}
	
	/// <summary>
	/// Makes the vector.
	/// </summary>
	/// <param name='v'>
	/// V.
	/// </param>
	private void MakeVector( CoinInfo v){
		v.len = Mathf.Sqrt( v.vx * v.vx + v.vy * v.vy);
		if(v.len>0){
			v.dx = v.vx / v.len;
			v.dy = v.vy / v.len;
		}
		else{
			v.dx = 0;
			v.dy = 0;
		}
		// r and l are the two perpendiculars of the direction d, turned a quarter either way. With
		// zero length all of them are 0, which also avoids dividing by zero above.
		v.rx = -v.dy;
		v.ry = v.dx;
		v.lx = v.dy;
		v.ly = -v.dx;
	}
	
	/// <summary>
	/// Checks the holes vector.
	/// </summary>
	/// <param name='v'>
	/// V.
	/// </param>
	private void CheckHolesVector(CoinInfo v){
		Vector3 o = new Vector3(v.p1.x, 0, v.p1.y);
		// Holes are only tested beyond boardBoundaryRadius from the centre (240 at a MinScaleRatio
		// of 1), and only for onBoard coins, so a pocketed coin is counted once. The first hole
		// within holeRadius wins.
		if(DistanceBetweenTwoVector2s(new Vector3(0,0,0), o) > boardBoundaryRadius && v.coinStatus == "onBoard"){
			if(DistanceBetweenTwoVector2s(leftTopHole.transform.position, o) < holeRadius){
				OnHole(leftTopHole, v);
			}
			else if(DistanceBetweenTwoVector2s(rightTopHole.transform.position, o) < holeRadius){
				OnHole(rightTopHole, v);
			}
			else if(DistanceBetweenTwoVector2s(leftBottomHole.transform.position, o) < holeRadius){
				OnHole(leftBottomHole, v);
			}
			else if(DistanceBetweenTwoVector2s(rightBottomHole.transform.position, o) < holeRadius){
				OnHole(rightBottomHole, v);
			}
		}
	}
	
	/// <summary>
	/// Ons the hole.
	/// </summary>
	/// <param name='hole'>
	/// Hole.
	/// </param>
	/// <param name='v'>
	/// V.
	/// </param>
	private void OnHole(GameObject hole, CoinInfo v){
		// The coin is frozen on the hole. DrawAll shakes it around holePosition for 0.2 s after
		// coinOnHoleTime and then moves it to its menu slot.
		v.vx = 0;
		v.vy = 0;
		
		v.p0.x =hole.transform.position.x;
		v.p0.y =hole.transform.position.z;
		v.p1.x =hole.transform.position.x;
		v.p1.y =hole.transform.position.z;
		v.holePosition = hole.transform.position;
		v.coinStatus = "onHole";
		
		if(CONTROLLER.soundOn){
			SoundController.instance.PlaySound("Pocket", Random.Range(0.6f, 1f));
		}
		
		v.coinOnHoleTime = Time.time;
		// These per-turn counters are cleared on striker release and read by
		// CheckForChangingTheTurn once every coin has stopped.
		noOfCoinsPocketedInThisTurn ++;
		
		if(v.type != "Striker"){
			v.clip.transform.localScale = coinZoomOutScale;
			if(v.type == "White"){
				whitePocketedInThisTurn = true;
				noOfWhitePocketedInThisTurn ++;
				
				// Each pocketed coin gets the next slot in its colour's row. The third white
				// (index 2) goes to the row's x plus 2 × menuPositionGap, which is 68 at a
				// MinScaleRatio of 1.
				v.menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedWhiteCoins, whiteCoinsMenuPositionGO.transform.position.z);

				pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = v;
				noOfPocketedWhiteCoins ++;
			}
			else if(v.type == "Black"){
				blackPocketedInThisTurn = true;
				noOfBlackPocketedInThisTurn ++;
				
				v.menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedBlackCoins, blackCoinsMenuPositionGO.transform.position.z);
				
				pocketedBlackCoinsArray[noOfPocketedBlackCoins] = v;
				noOfPocketedBlackCoins ++;
			}
			else if(v.type == "Queen"){
				queenPocketedInThisTurn = true;
				
				// The queen is always filed in the row of the colour of the side that struck. The
				// queen-return and penalty code later relies on finding it in that row.
				if(strikeBy == "user"){
					if(userCoin == "white"){
						v.menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedWhiteCoins, whiteCoinsMenuPositionGO.transform.position.z);
			
						pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = v;
						noOfPocketedWhiteCoins ++;
					}
					else if(userCoin == "black"){
						v.menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedBlackCoins, blackCoinsMenuPositionGO.transform.position.z);
						
						pocketedBlackCoinsArray[noOfPocketedBlackCoins] = v;
						noOfPocketedBlackCoins ++;
					}
				}
				else{
					if(computerCoin == "white"){
						v.menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedWhiteCoins, whiteCoinsMenuPositionGO.transform.position.z);
			
						pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = v;
						noOfPocketedWhiteCoins ++;
					}
					else if(computerCoin == "black"){
						v.menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedBlackCoins, blackCoinsMenuPositionGO.transform.position.z);
						
						pocketedBlackCoinsArray[noOfPocketedBlackCoins] = v;
						noOfPocketedBlackCoins ++;
					}
				}
			}
		}
		else{
			// A pocketed striker gets no row entry; it stays onHole until the next turn sets it
			// back to onBoard.
			ShowInstruction(true, "Foul");
			v.clip.transform.localScale = strikerZoomOutScale;
			strikerPocketedInThisTurn = true;
		}
	}
	
	/// <summary>
	/// Dots the p.
	/// </summary>
	/// <returns>
	/// The p.
	/// </returns>
	/// <param name='v1'>
	/// V1.
	/// </param>
	/// <param name='v2'>
	/// V2.
	/// </param>
	private float DotP(CoinInfo v1, CoinInfo v2){
		return v1.vx*v2.vx + v1.vy * v2.vy;
	}
	
	/// <summary>
	/// Projects the vector.
	/// </summary>
	/// <returns>
	/// The vector.
	/// </returns>
	/// <param name='v1'>
	/// V1.
	/// </param>
	/// <param name='dx'>
	/// Dx.
	/// </param>
	/// <param name='dy'>
	/// Dy.
	/// </param>
	private Vector2 ProjectVector(CoinInfo v1, float dx, float dy){
		// This is a projection only when dx, dy is a unit vector; the callers pass d, l or w
		// directions that MakeVector has normalised.
		float s = v1.vx * dx + v1.vy * dy;
		return new Vector2(s*dx, s*dy);
	}
	
	/// <summary>
	/// Bounces the balls.
	/// </summary>
	/// <returns>
	/// The balls.
	/// </returns>
	/// <param name='v1'>
	/// V1.
	/// </param>
	/// <param name='v2'>
	/// V2.
	/// </param>
	/// <param name='v'>
	/// V.
	/// </param>
	private Projection BounceBalls(CoinInfo v1, CoinInfo v2, CoinInfo v){
		// project velocity of v1 and v2 onto dx,dy of v.
		Vector2 v1d = ProjectVector(v1, v.dx, v.dy);
		// The d parts carry motion along the centre line and the l parts motion across it. Only
		// the d parts are exchanged; each coin keeps its own l part.
		Vector2 v1l = ProjectVector(v1, v.lx, v.ly);

		Vector2 v2d = ProjectVector(v2, v.dx, v.dy);
		Vector2 v2l = ProjectVector(v2, v.lx, v.ly);
		
		// compute new velocity using pholisions law of whack
		float momentum = v1.m * v1d.x + v2.m * v2d.x;
		float collision = v1d.x - v2d.x;
		
		// Along each axis this is the one-dimensional elastic collision: j1 is c2's new normal
		// speed and j2 = j1 - (u1 - u2) is c1's. With equal m it reduces to a swap, so c1 moving
		// (10, 0) head-on into a resting c2 ends at (0, 0) and c2 at (10, 0).
		float j1 = (momentum + collision*v1.m) / (v1.m + v2.m);
		float j2 = j1-collision;

		momentum = v1.m * v1d.y + v2.m * v2d.y;
		collision = v1d.y - v2d.y;
		
		float j3 = (momentum + collision*v1.m) / (v1.m + v2.m);
		float j4 = j3-collision;
		
		// combine velocities
		Projection prj; 
		// Each coin keeps its own tangential part and takes the new normal part: c1 gets j2, j4
		// and c2 gets j1, j3.
		prj.vx1 = v1l.x + j2;
		prj.vy1 = v1l.y + j4;
		
		prj.vx2 = v2l.x + j1;
		prj.vy2 = v2l.y + j3;
		
		return prj;
	}
	
	/// <summary>
	/// Updates the coins.
	/// </summary>
	private void UpdateCoins(){
		// loop through all coins.
		for(int i = 0; i < noOfCoins; i++){
			
			CoinInfo c1 = coin[i];	// get the refrence of here coin class.
			// c1 is advanced first, so c1.p1 holds its predicted end position before any pair
			// check moves it.
			UpdateVector(c1, false);
			
			for(int j = 0; j < noOfCoins; j++){
				if(i == j)continue;
				CoinInfo c2 = coin[j];	// gets the reference of here coin class.
				// v is only a helper: its p0 to p1 runs from c1's centre to c2's centre, and
				// UpdateVector turns that into len and the unit normal dx, dy used for both the
				// penetration and the bounce.
				CoinInfo v = new CoinInfo();
				v.p0 = c1.p0;
				v.p1 = c2.p0;
				UpdateVector(v, true);
				
				float mergedRadius = c1.r + c2.r;
				float penetration = mergedRadius - v.len;
				// Overlap is tested on the start positions p0, and only between two coins that are
				// both onBoard, so pocketed and menu coins never collide.
				if(penetration >= 0 && c1.coinStatus == "onBoard" && c2.coinStatus == "onBoard"){
					
					//seperate the balls.
					c1.p1.x -= v.dx * penetration;	// c1 position substracted length moved by dx. dx is the unit vector value.
					// Only c1 is pushed back, by the full penetration along the centre line. Every
					// pair is visited twice, as (i, j) and as (j, i), so c2 gets its turn when the
					// outer loop reaches it.
					c1.p1.y -= v.dy * penetration;	// c1 position substracted length moved by dy. dy is the unit vector value.
					
					//Bounce the balls
					Projection prj = BounceBalls(c1, c2, v);
					c1.vx = prj.vx1;
					c1.vy = prj.vy1;
					
					c2.vx = prj.vx2;
					c2.vy = prj.vy2;
				}
				else if(c1.coinStatus == "onBoard" && c2.coinStatus == "onBoard"){
					CoinInfo w = new CoinInfo();
					w.p0 = c1.p0;
					// w is c1's motion relative to c2, so the swept test can treat c2 as standing
					// still. UpdateVector also damps it by 0.99 and fills w.dx, w.dy and w.len.
					w.vx = c1.vx - c2.vx;
					w.vy = c1.vy - c2.vy;
					UpdateVector(w, false);
					
					// project v onto w.p0
					Vector2 sp = ProjectVector(v, w.dx, w.dy);
					CoinInfo pq = new CoinInfo();
					// Adding the projection sp to c1's start gives po, the closest point of c1's
					// relative path to c2's centre; pq then measures that closest gap.
					Vector2 po = new Vector2(c1.p0.x + sp.x, c1.p0.y + sp.y);
					pq.p0 = po;
					pq.p1 = c2.p0;
					UpdateVector(pq, true);
					
					float distance = mergedRadius-pq.len;
					
					bool bounced = false;
					// A positive distance means the closest approach comes nearer than the summed
					// radii, so the coins would touch during this step.
					if(distance>0){
					  // calculate backtrack length
					  float bkLen = Mathf.Sqrt( mergedRadius * mergedRadius - pq.len*pq.len);
					  
					  // r is the point of first contact on c1's relative path. It lies back from
					  // the closest approach po by bkLen = sqrt(R² - d²), where R is the summed
					  // radius and d the closest gap; with R = 24 and d = 10, bkLen = sqrt(576 -
					  // 100) ≈ 21.8.
					  Vector2 r = new Vector2(pq.p0.x - bkLen * w.dx, pq.p0.y - bkLen*w.dy);
					  
					  CoinInfo inr = new CoinInfo();
					  inr.p0 = c1.p0;
					  inr.p1 = r;
					  
					  // inr runs from c1's start to the first contact point r. Contact counts only
					  // when it lies within this step's relative travel (inr.len <= w.len) and
					  // ahead of c1's own motion (positive dot with c1's velocity); otherwise the
					  // pair is left for a later step.
					  UpdateVector(inr, true);
					  
					  // check weather backtrack is possible
					  if(inr.len <= w.len && DotP(inr,c1) > 0)
					  {
						  // reposition the pucks: find time required for back track, and reduce it from delta time , then update.
						  float t = inr.len / w.len;
						  
						  // t is the fraction of the step at which the coins first touch. Contact
						  // 6 units along a relative travel of 10 gives t = 0.6, so both coins are
						  // placed at 60% of their step and the remaining 40% is not replayed.
						  bounced = true;
						  
						  c1.p1 = new Vector2(c1.p0.x + t*c1.vx, c1.p0.y + t*c1.vy);
						  c2.p1 = new Vector2(c2.p0.x + t*c2.vx, c2.p0.y + t*c2.vy);
						  
						  CoinInfo cpnr = new CoinInfo();
						  cpnr.p0 = c1.p1;
						  cpnr.p1 = c2.p1;
						  
						  UpdateVector(cpnr, true);
						      
						  float biggerCoinLength = c1.len;
						  if(biggerCoinLength < c2.len){
							biggerCoinLength = c2.len;
						  }
						  // Volume follows the faster coin's speed from before the bounce.
						  CheckAndPlayCoinCollisionSound(biggerCoinLength);
						  Projection prj = BounceBalls(c1, c2, cpnr);
						  c1.vx = prj.vx1;
						  c1.vy = prj.vy1;
						  
						  c2.vx = prj.vx2;
						  c2.vy = prj.vy2;
						  
						  // len and the unit vectors are refreshed after the bounce so later pairs
						  // in this step see the new directions.
						  MakeVector(c2);
						  MakeVector(c1);
					  }
					}
				}
			}
		}
		DrawAll(); // apply the new coordinates for the coins.
	}
	
	/// <summary>
	/// Posts the update vector.
	/// </summary>
	private void PostUpdateVector(){
		for (int i = 0; i < noOfCoins; i++){
			
			CoinInfo c = coin[i];
			c.clip.transform.position = new Vector3(c.p1.x, 0, c.p1.y);
		}
	}
	
	/// <summary>
	/// Draws All.
	/// </summary>
	private void DrawAll(){
		int stillCnt = 0;
		for (int i=0; i< noOfCoins; i++){
			CoinInfo c = coin[i];
			// Transforms only mirror p1. Setting p0 = p1 makes the next step start from where this
			// one ended.
			c.clip.transform.position = new Vector3(c.p1.x, 0, c.p1.y);
			
			c.p0  = c.p1;
			// This is the step's second damping; see UpdateVector.
			UpdateVector(c, false);
			if(c.coinStatus == "onHole"){
				if(c.coinOnHoleTime + 0.2f > Time.time){
					// For 0.2 s after pocketing, the coin shakes within ±4 (scaled) around the
					// hole.
					c.clip.transform.position = c.holePosition + new Vector3(Random.Range(-4f, 4f), 0, Random.Range(-4f, 4f)) * CONTROLLER.MinScaleRatio;
				}
				else if(c.type !="Striker"){
					// After the shake the coin leaves play for its menu slot. The striker is
					// skipped here and stays onHole.
					c.coinStatus = "onMenu";
					c.p0 = c.menuPosition;
					c.p1 = c.menuPosition;
					c.clip.transform.localScale = coinNormalScale;
				}
			}
			// Coins onHole and onMenu always have zero velocity, so stillCnt reaches noOfCoins
			// exactly when every onBoard coin has stopped.
			if(c.vx == 0 && c.vy == 0){
				stillCnt ++;
			}
		}
		// This runs once per shot because boardAction changes here. The turn is resolved only
		// after timeBetweenTheTurn more seconds.
		if(stillCnt == noOfCoins && boardAction == "coinMovement"){
			ShowInstruction(true, "Wait");
			SoundController.instance.SoundGarbageCollection();
			stayStartTime = Time.time;
			boardAction = "WaitToStopCoinMovement";
		}
		
		if(boardAction == "WaitToStopCoinMovement" && stayStartTime + timeBetweenTheTurn < Time.time){
			// Turn resolution can move coins to the centre or to menu rows through p1 alone.
			// AdditionalUpdateForCoinPosition must follow it to put every non-striker transform
			// back on p1.
			CheckForChangingTheTurn();
			AdditionalUpdateForCoinPosition();
			
			if(winner == string.Empty){
				// CheckForChangingTheTurn may just have changed strikeBy. The scan references and
				// strikerInitPosition follow strikeBy, so both must be updated before the striker
				// is seated below.
				ChangeStrikerScanReferences();
				// The scan list is appended to, so its length is reset before rebuilding it from
				// the coins' new positions.
				coinIndexArrayLength = 0; //reset;
				GetCoinsIndexToBeScanForStrikerPosition();
				preferredStrikerPositioningSide = "right";
				strikerTempX = 1;
				strikerOriginX = strikerInitPosition.x;
				preferredStrikerPosition = strikerInitPosition;
				rightSideLimitReached = false;
				leftSideLimitReached = false;
						
				PositionTheStriker(); // here position the striker, if it is not 
				
				// This undoes the pocketed striker's smaller scale and its status, in case the
				// striker went in this shot.
				striker.transform.localScale = strikerNormalScale;
				coin[strikerIndex].coinStatus = "onBoard";
				
				if(strikeBy == "user"){
					action = 1;
				}
				else if(strikeBy == "computer"){
					// The board changed, so the computer's candidate list is rebuilt before a
					// target is chosen.
					GetComputerCoinsOnBoard();
					SelectTheComputerCoinToBePocketed();
					SetComputerStrikingParameters();
					action = 11;
				}
			}
		}
	}

	/// <summary>
	/// Re-applies p1 to every non-striker transform after turn resolution, since some paths there
	/// change only p0 and p1.
	/// </summary>
	private void AdditionalUpdateForCoinPosition(){
		for (int i = 0; i < noOfCoins; i++){
			CoinInfo c = coin[i];
			if(c.type != "Striker"){
				c.clip.transform.position = new Vector3(c.p1.x, 0, c.p1.y);
			}
		}
	}
	
	/// <summary>
	/// Determines whether this instance can coin collide on its path the specified startingVector destinationVector betweenVector sumOfRadius.
	/// calculated whether there will be a collision between two coins
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance can coin collide on its path the specified startingVector destinationVector betweenVector sumOfRadius; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='startingVector'>
	/// Starting vector.
	/// </param>
	/// <param name='destinationVector'>
	/// Destination vector.
	/// </param>
	/// <param name='betweenVector'>
	/// Between vector.
	/// </param>
	/// <param name='sumOfRadius'>
	/// Sum of radius.
	/// </param>

	private bool CanCoinCollideOnItsPath(Vector3 startingVector, Vector3 destinationVector, Vector3 betweenVector, float sumOfRadius){
		// a and b are the directions of the destination and of the other coin as seen from
		// startingVector, both brought into 0 to 360 so their difference c is the angle between
		// them.
		float a = AngleBetweenTwoVectors(startingVector, destinationVector);
		a = (a+360) % 360;
		
		float b = AngleBetweenTwoVectors(startingVector, betweenVector);
		b = (b+360) % 360;
		
		float c = Mathf.Abs(a - b);
		float d = DistanceBetweenTwoVector2s(startingVector, betweenVector);
		
		// e is the other coin's distance from the path line. A coin 40 away at 30° off the path
		// gives e = sin 30° × 40 = 20, which blocks a test radius of 24.
		float e = Mathf.Sin( c*DEG2RAD) * d;
		
		bool canCollide = false;
		// c < 90 leaves out coins behind the starting point.
		if(c < 90 && e - sumOfRadius < 0){	// add carommanRadius here.
			canCollide = true;
		}
		return canCollide;
	}
	
	/// <summary>
	/// Determines whether this instance is obstacle coin on the way for back shot the specified selectedComputerCoin computerStrikingCoin targetCarromCoin 18f.
	/// check whether the backshot coin is getting collided by any other coin on its path.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is obstacle coin on the way for back shot the specified selectedComputerCoin computerStrikingCoin targetCarromCoin 18f; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='strikingComputerCoinPos'>
	/// Striking computer coin position.
	/// </param>
	/// <param name='destinationPos'>
	/// Destination position.
	/// </param>
	private bool IsObstacleCoinOnTheWayForBackShot(Vector3 strikingComputerCoinPos, Vector3 destinationPos, float sumOfRadius){
		bool isObstacleCoin = false;
		
		for(int i = 0; i < noOfCoins; i++){
			CoinInfo v = coin[i];
			if(v.coinStatus == "onBoard"){
				if(i != strikerIndex){
					// The loop stops at the first coin that blocks.
					isObstacleCoin = CanCoinCollideOnItsPath(strikingComputerCoinPos, destinationPos, v.clip.transform.position, sumOfRadius);
				}
			}
			if(isObstacleCoin){
				break;
			}
		}
		return isObstacleCoin;
	}
	
	/// <summary>
	/// Determines whether this instance is obstacle coin on the way the specified selectedComputerCoin computerStrikingCoin targetCarromCoin 18f.
	/// check whether the coin is getting collided by any other coin on its path.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is obstacle coin on the way the specified selectedComputerCoin computerStrikingCoin targetCarromCoin 18f; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='selectedComputerCoin'>
	/// Selected computer coin.
	/// </param>
	/// <param name='strikingComputerCoinPos'>
	/// Striking computer coin position.
	/// </param>
	/// <param name='destinationPos'>
	/// Destination position.
	/// </param>
	private bool IsObstacleCoinOnTheWay(CoinInfo selectedComputerCoin, Vector3 strikingComputerCoinPos, Vector3 destinationPos, float sumOfRadius){
		bool isObstacleCoin = false;
		
		for(int i = 0; i < noOfCoins; i++){
			CoinInfo v = coin[i];
			if(v.coinStatus == "onBoard" && selectedComputerCoin.clip != v.clip){
				if(i != strikerIndex){
					isObstacleCoin = CanCoinCollideOnItsPath(strikingComputerCoinPos, destinationPos, v.clip.transform.position, sumOfRadius);
				}
			}
			if(isObstacleCoin){
				break;
			}
		}
		return isObstacleCoin;
	}
	
	/// <summary>
	/// Selects the computer coin to be pocketed.
	/// </summary>
	private void SelectTheComputerCoinToBePocketed(){
		bool isFound = false;
		bool isStrikerPositionFound = false;
	
		for(int i = 0; i < computerCoinIndex; i++){
			bool isObstacleCoin = false;
			CoinInfo cc = computerCoinArray[i];
			// With exactly two candidates and nobody holding the queen, every non-queen candidate
			// is skipped. When the queen is on board, the list is then the queen plus one last own
			// coin, so the computer goes for the queen. This matters because
			// CheckForPossibleWinner hands the game to the other side when a side pockets its last
			// coin with the queen uncovered.
			if(computerCoinIndex == 2 && queenCoveredBy == string.Empty && cc.type != "Queen"){
				continue;
			}
			// Each candidate starts from the spot-6 defaults. The zone tests below pick the hole,
			// a random pull length, and the spot number that decides how the striker is placed.
			GameObject selectedHoleToPocketComputerCoin = leftTopHole;
			computerSelectedSpotToCoin = 6;
			computerPullLength = 50 + Random.Range(0, 20);
			
			// The zones match GetComputerCoinsOnBoard: z at least strikerRadius + carromMenRadius
			// below the computer's baseline (spots 1 and 2), at least that much above it (3 and
			// 4), or within that band (5 and 6), each split at x = 0. Random.Range with ints
			// excludes its top, so 70 + Random.Range(0, 20) gives 70 to 89.
			if(cc.clip.transform.position.x >= 0 && cc.clip.transform.position.z <= computerRightBoundary.transform.position.z - (strikerRadius + carromMenRadius)){
				selectedHoleToPocketComputerCoin = rightBottomHole;
				computerPullLength = 70 + Random.Range(0, 20);	
				computerSelectedSpotToCoin = 1;
			}
			else if(cc.clip.transform.position.x <0 && cc.clip.transform.position.z <= computerRightBoundary.transform.position.z - (strikerRadius + carromMenRadius)){
				selectedHoleToPocketComputerCoin = leftBottomHole;
				computerPullLength = 70 + Random.Range(0, 20);	
				computerSelectedSpotToCoin = 2;
			}
			else if(cc.clip.transform.position.x >= 0 && cc.clip.transform.position.z >= computerRightBoundary.transform.position.z + (strikerRadius + carromMenRadius)){
				selectedHoleToPocketComputerCoin = rightTopHole;
				computerPullLength = 50 + Random.Range(0, 20);
				computerSelectedSpotToCoin = 3;
			}
			else if(cc.clip.transform.position.x <0 && cc.clip.transform.position.z >= computerRightBoundary.transform.position.z + (strikerRadius + carromMenRadius)){
				selectedHoleToPocketComputerCoin = leftTopHole;
				computerPullLength = 50 + Random.Range(0, 20);
				computerSelectedSpotToCoin = 4;
			}
			else if(cc.clip.transform.position.x >= 0){
				selectedHoleToPocketComputerCoin = rightTopHole;
				computerPullLength = 91 + Random.Range(0, 10);
				computerSelectedSpotToCoin = 5;
			}
			else if(cc.clip.transform.position.x < 0){
				selectedHoleToPocketComputerCoin = leftTopHole;
				computerPullLength = 80 + Random.Range(0, 20);
				computerSelectedSpotToCoin = 6;
			}
			
			
			// check weather the way is clear to pocket the carromMan.
			for(int j = 0; j < noOfCoins; j++){
				// The coin's path to its hole is blocked if any other onBoard coin (striker
				// excluded) comes within two coin radii of that line. A blocked candidate is
				// dropped and the next one is tried.
				CoinInfo v = coin[j];
				if(v.coinStatus == "onBoard" && cc.clip != v.clip ){
					if(j != strikerIndex){
						isObstacleCoin = CanCoinCollideOnItsPath(cc.clip.transform.position, selectedHoleToPocketComputerCoin.transform.position, v.clip.transform.position, carromMenRadius + carromMenRadius);
					}
				}
				if(isObstacleCoin){
					break;
				}
			}
			
			// if no obstacle filter to get strikerCollisionVectors and set computerNewPosition;
			if(!isObstacleCoin){
				// isFound only says a clear coin-to-hole path existed. The loop still moves on
				// unless a striker spot is also found for this coin.
				isFound = true;
				
				selectedComputerCoinPosition = cc.clip.transform.position;
				selectedHoleToPocketComputerCoinPosition = selectedHoleToPocketComputerCoin.transform.position;
				
				float distanceBetweenCarromAndHole = DistanceBetweenTwoVector2s(selectedHoleToPocketComputerCoinPosition, selectedComputerCoinPosition);
				
				float x0 = selectedComputerCoinPosition.x - selectedHoleToPocketComputerCoinPosition.x;
				float z0 = selectedComputerCoinPosition.z - selectedHoleToPocketComputerCoinPosition.z;
				
				float dx = x0/distanceBetweenCarromAndHole;	//unit vector
				float dz = z0/distanceBetweenCarromAndHole;	//unit vector
				
				float sumOfRadius = carromMenRadius + strikerRadius;
				
				// This is the point the striker's centre must reach: one summed radius behind the
				// coin, on the line from the hole through the coin. With the coin at (0, 0, 100),
				// the hole at (0, 0, 300) and radii summing to 26.5, it is (0, 0, 73.5).
				strikerCollisionVector3 = selectedComputerCoinPosition + new Vector3(dx * sumOfRadius, 0, dz * sumOfRadius);
				
				if((computerSelectedSpotToCoin == 1) 
				||(computerSelectedSpotToCoin == 3)){
					Vector3 selectedCarromPosition = cc.clip.transform.position;
					float selectedHolePositionAngle = AngleBetweenTwoVectors(selectedHoleToPocketComputerCoin.transform.position, selectedCarromPosition);
					
					selectedHolePositionAngle = (selectedHolePositionAngle + 360) % 360;
					
					Vector3 dummyPosition = new Vector3(selectedCarromPosition.x, 0, computerRightBoundary.transform.position.z);
					
					float c = AngleBetweenTwoVectors(selectedCarromPosition, dummyPosition);
					c = (c + 360) % 360;
					
					float d = Mathf.Abs(c - selectedHolePositionAngle);
					
					// rightTriangle's base line value, as both points are in the same line, this value subtracted will give exact x value for our position to place the striker.
					float d1 = Mathf.Cos(d * DEG2RAD) * Mathf.Abs(dummyPosition.z - selectedCarromPosition.z);
					// d2 is an x offset along the computer's baseline, derived from the angle d
					// between the coin-to-hole line and the coin's straight line to the baseline.
					// It sets where the search for a striker spot starts.
					float d2 = Mathf.Sin(d * DEG2RAD) * d1;
					
					preferredStrikerPosition.x = selectedCarromPosition.x - d2;	// places striker and coin in a straight line.
					
					CheckForBaseLineLimits();
					
					// find and position the striker here.
					if(selectedCarromPosition.x < computerRightBoundary.transform.position.x){
						 // The search steps by computerScanStep (2) toward the coin's x until a
						 // spot passes CanPositionTheStriker. The 2 × strikerRadius band inside
						 // the boundary is jumped over in one move.
						 while(!(isStrikerPositionFound = CanPositionTheStriker(preferredStrikerPosition, cc)) && (preferredStrikerPosition.x < selectedCarromPosition.x)){
							if(preferredStrikerPosition.x >= computerLeftBoundary.transform.position.x){
								if(preferredStrikerPosition.x < computerLeftBoundary.transform.position.x + (strikerRadius+strikerRadius)){
									preferredStrikerPosition.x = computerLeftBoundary.transform.position.x + (strikerRadius+strikerRadius);
									continue;
								}
							}
							preferredStrikerPosition.x += computerScanStep;
						}
					}
					else{
						 while(!(isStrikerPositionFound = CanPositionTheStriker(preferredStrikerPosition, cc)) && (preferredStrikerPosition.x > 0)){
							if(preferredStrikerPosition.x <= computerRightBoundary.transform.position.x){
								if(preferredStrikerPosition.x > computerRightBoundary.transform.position.x - (strikerRadius+strikerRadius)){
									preferredStrikerPosition.x = computerRightBoundary.transform.position.x - (strikerRadius+strikerRadius);
									continue;
								}
							}
							preferredStrikerPosition.x -= computerScanStep;
						}
					}
				}
				else if((computerSelectedSpotToCoin == 2) || (computerSelectedSpotToCoin == 4) ){
					Vector3 selectedCarromPosition = cc.clip.transform.position;
					float selectedHolePositionAngle = AngleBetweenTwoVectors(selectedHoleToPocketComputerCoin.transform.position, selectedCarromPosition);
					
					selectedHolePositionAngle = (selectedHolePositionAngle + 360) % 360;
					
					Vector3 dummyPosition = new Vector3(selectedCarromPosition.x, 0, computerLeftBoundary.transform.position.z);
					
					float c = AngleBetweenTwoVectors(selectedCarromPosition, dummyPosition);
					c = (c + 360) % 360;
					
					float d = Mathf.Abs(c - selectedHolePositionAngle);
					
					// rightTriangle's base line value, as both points are in the same line, this value subtracted will give exact x value for our position to place the striker.
					float d1 = Mathf.Cos(d * DEG2RAD) * Mathf.Abs(dummyPosition.z - selectedCarromPosition.z);
					float d2 = Mathf.Sin(d * DEG2RAD) * d1;
					
					preferredStrikerPosition.x = selectedCarromPosition.x + d2;	// places striker and coin in a straight line.
					
					CheckForBaseLineLimits();
					
					// find and position the striker here.
					if(selectedCarromPosition.x > computerLeftBoundary.transform.position.x){
						 while(!(isStrikerPositionFound = CanPositionTheStriker(preferredStrikerPosition, cc)) && (preferredStrikerPosition.x > selectedCarromPosition.x)){
							if(preferredStrikerPosition.x <= computerRightBoundary.transform.position.x){
								if(preferredStrikerPosition.x > computerRightBoundary.transform.position.x - (strikerRadius+strikerRadius)){
									preferredStrikerPosition.x = computerRightBoundary.transform.position.x - (strikerRadius+strikerRadius);
									continue;
								}
							}
							preferredStrikerPosition.x -= computerScanStep;
						}
					}
					else{
						 while(!(isStrikerPositionFound = CanPositionTheStriker(preferredStrikerPosition, cc)) && (preferredStrikerPosition.x < 0)){
							if(preferredStrikerPosition.x >= computerLeftBoundary.transform.position.x){
								if(preferredStrikerPosition.x < computerLeftBoundary.transform.position.x + (strikerRadius+strikerRadius)){
									preferredStrikerPosition.x = computerLeftBoundary.transform.position.x + (strikerRadius+strikerRadius);
									continue;
								}
							}
							preferredStrikerPosition.x += computerScanStep;
						}
					}
				}
				else if((computerSelectedSpotToCoin == 5)){
					// Spots 5 and 6 are bank shots. The striker starts one summed radius plus 10
					// to the side of the coin and moves away from it until
					// CanPositionTheStrikerForBackShot passes.
					preferredStrikerPosition.x = selectedComputerCoinPosition.x - (carromMenRadius + strikerRadius) - 10f;
					CheckForBaseLineLimits();
					while(!(isStrikerPositionFound = CanPositionTheStrikerForBackShot(preferredStrikerPosition)) && (preferredStrikerPosition.x > computerLeftBoundary.transform.position.x)){
						if(preferredStrikerPosition.x >= computerLeftBoundary.transform.position.x){
							if(preferredStrikerPosition.x < computerLeftBoundary.transform.position.x + (strikerRadius+strikerRadius)){
								preferredStrikerPosition.x = computerLeftBoundary.transform.position.x;
								continue;
							}
						}
						preferredStrikerPosition.x -= computerScanStep;
					}
					// The aim is the midpoint between striker and coin, on the line where the
					// striker's centre touches the cushion at boardRightBottom's z. With striker
					// and coin near the same distance from that cushion, the rebound there carries
					// the striker to the coin.
					strikerCollisionVector3.x = (preferredStrikerPosition.x) + ((selectedComputerCoinPosition.x - preferredStrikerPosition.x)/2);
					strikerCollisionVector3.z = boardRightBottom.transform.position.z - strikerRadius;
					isFound = true;
				}
				else if((computerSelectedSpotToCoin == 6)){
					preferredStrikerPosition.x = selectedComputerCoinPosition.x + (carromMenRadius + strikerRadius) + 10f;
					CheckForBaseLineLimits();
					while(!(isStrikerPositionFound = CanPositionTheStrikerForBackShot(preferredStrikerPosition)) && (preferredStrikerPosition.x < computerRightBoundary.transform.position.x)){
						if(preferredStrikerPosition.x <= computerRightBoundary.transform.position.x){
							if(preferredStrikerPosition.x > computerRightBoundary.transform.position.x - (strikerRadius+strikerRadius)){
								preferredStrikerPosition.x = computerRightBoundary.transform.position.x;
								continue;
							}
						}
						preferredStrikerPosition.x += computerScanStep;
					}
					strikerCollisionVector3.x = (selectedComputerCoinPosition.x) + ((preferredStrikerPosition.x - selectedComputerCoinPosition.x)/2);
					strikerCollisionVector3.z = boardRightBottom.transform.position.z - strikerRadius;
					isFound = true;
				}
			}
			// The search stops at the first candidate for which a striker spot was found; its
			// target and spot are left in the fields.
			if(isStrikerPositionFound){
				break;
			}
		}
		// When no coin had a clear path, the computer aims straight at the first candidate with a
		// 65 to 94 pull.
		if(!isFound){
			strikerCollisionVector3 = computerCoinArray[0].clip.transform.position;
			computerPullLength = 65 + Random.Range(0, 30);
		}
		
		if(!isStrikerPositionFound){
			// reset striker position here.
			preferredStrikerPositioningSide = "right";
			// When no striker spot was found, the striker is reseated near the striking side's
			// start position, clear of nearby coins, and shoots straight at the first candidate.
			strikerTempX = 1;
			strikerOriginX = strikerInitPosition.x;
			preferredStrikerPosition = strikerInitPosition;
			rightSideLimitReached = false;
			leftSideLimitReached = false;
					
			PositionTheStriker(); // here position the striker, if it is not 
			
			strikerCollisionVector3 = computerCoinArray[0].clip.transform.position;
			computerPullLength = 65 + Random.Range(0, 30);
		}

		// The chosen spot is applied to the striker before SetComputerStrikingParameters measures
		// from it.
		striker.transform.position = preferredStrikerPosition;
		Debug.Log("LengthSet: " + computerPullLength);
		
		// avoid collision ignorance, "because sometimes two balls will clash, the striker weill hardly touch them." code follows,
		AvoidIgnorancesOfEdgeCollision();
	}
	
	/// <summary>
	/// Avoids the ignorances of edge collision.
	/// </summary>
	private void AvoidIgnorancesOfEdgeCollision(){
		float a = Mathf.Abs(selectedComputerCoinPosition.x - strikerCollisionVector3.x);
		float b = Mathf.Abs(selectedComputerCoinPosition.z - strikerCollisionVector3.z);
		float sumOfRadius = carromMenRadius + strikerRadius;
		
		// If the aim point sits within 3 of the exact touching distance along x (or else along z),
		// it moves 3 toward the coin so the striker hits with overlap. With radii summing to 26.5
		// and a = 25, the aim moves to a = 22.
		if(Mathf.Abs(sumOfRadius - a) < 3){
			if(selectedComputerCoinPosition.x < strikerCollisionVector3.x){
				strikerCollisionVector3.x -= 3f;
			}
			else{
				strikerCollisionVector3.x += 3f;
			}
		}
		else if(Mathf.Abs(sumOfRadius - b) < 3){
			if(selectedComputerCoinPosition.z < strikerCollisionVector3.z){
				strikerCollisionVector3.z -= 3f;
			}
			else{
				strikerCollisionVector3.z += 3f;
			}
		}
	}
	
	/// <summary>
	/// Checks for base line limits, and assign the limit values accordingly.
	/// </summary>
	private void CheckForBaseLineLimits(){
		// The spot is clamped to the computer's baseline, then pushed out of the 2 × strikerRadius
		// band inside either end (29 at a MinScaleRatio of 1). A value inside the left band
		// returns right away.
		if(preferredStrikerPosition.x < computerLeftBoundary.transform.position.x){
			preferredStrikerPosition.x = computerLeftBoundary.transform.position.x;
		}
		else if(preferredStrikerPosition.x > computerRightBoundary.transform.position.x){
			preferredStrikerPosition.x = computerRightBoundary.transform.position.x;
		}
		else{
			if(preferredStrikerPosition.x > computerLeftBoundary.transform.position.x){
				if(preferredStrikerPosition.x < computerLeftBoundary.transform.position.x + (strikerRadius+strikerRadius)){
					preferredStrikerPosition.x = computerLeftBoundary.transform.position.x + (strikerRadius+strikerRadius);
					return;
				}
			}
			if(preferredStrikerPosition.x <computerRightBoundary.transform.position.x){
				if(preferredStrikerPosition.x > computerRightBoundary.transform.position.x - (strikerRadius+strikerRadius)){
					preferredStrikerPosition.x = computerRightBoundary.transform.position.x - (strikerRadius+strikerRadius);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the computer striking parameters.
	/// </summary>
	private void SetComputerStrikingParameters(){
		computerNoOfShot ++;
		// WaitAndStrikeComputerTurn fires the shot 1.5 s after this time.
		computerThinkingStartTime = Time.time;
		if(CONTROLLER.guideLineOn){
			directionArrow.SetActiveRecursively(true);
		}
		directionArrow.transform.position = striker.transform.position;
		Vector3 targetVector = new Vector3(strikerCollisionVector3.x,0, strikerCollisionVector3.z);
		
		// The first shot of a computer-won toss aims at the board centre.
		if(tossWonBy == "computer" && computerNoOfShot == 1){
			targetVector = new Vector3(0, 0, 0);
		}
		
		float l = striker.transform.position.x - targetVector.x;
		float m = striker.transform.position.z - targetVector.z;
		float d = DistanceBetweenTwoVector2s(striker.transform.position, targetVector);
		float unitX = l/d;
		float unitZ = m/d;
		touchWorldPos = striker.transform.position;
		// This fakes a pull: touchWorldPos is put computerPullLength behind the striker, opposite
		// the target, so StrikerAction's release branch turns it into a shot just as for the user.
		// A pull of 70 at a MinScaleRatio of 1 gives a speed of 70 / 5 = 14 per step.
		touchWorldPos += new Vector3(unitX * computerPullLength, 0, unitZ * computerPullLength);
		strikerAngle = AngleBetweenTwoVectors(striker.transform.position, touchWorldPos);
		
		directionArrow.transform.eulerAngles = new Vector3(0f, strikerAngle ,0f);
		// At full length the arrow is drawn at its 29 maximum; shorter pulls scale from 9 at 30
		// toward 29 at 100.
		if(computerPullLength >= (100f * CONTROLLER.MinScaleRatio)){
			directionArrow.transform.localScale = new Vector3(29, 1.0f, 29);
		}
		else{
			float arrowHeight = 9f + ((computerPullLength - 30)/70f)*20;
			Debug.Log("Scale: " + arrowHeight);
			Debug.Log("Length: " + computerPullLength);
			directionArrow.transform.localScale = new Vector3(29, 1.0f, arrowHeight);
		}
	}
	
	/// <summary>
	/// Waits the and strike computer turn.
	/// </summary>
	private void WaitAndStrikeComputerTurn(){
		// Once the delay passes, setting pullTheStriker with action 1 lets StrikerAction release
		// the prepared shot on its next step.
		if(computerThinkingStartTime + 1.5f < Time.time){
			ShowInstruction(false, string.Empty);
			strikerAction = "pullTheStriker";
			action = 1;
		}
	}
	
	/// <summary>
	/// Places the queen back on the board.
	/// </summary>
	private void PlaceTheQueenBackOnTheBoard(){
		// Pops the striking side's top entry and places it in the centre. BringTheQueenOnTop first
		// makes that entry the queen when the queen is in the row.
		if(strikeBy == "user"){
			if(userCoin == "white"){
				if(noOfPocketedWhiteCoins >= 1){
					BringTheQueenOnTop(pocketedWhiteCoinsArray, noOfPocketedWhiteCoins);
					noOfPocketedWhiteCoins --;
					CoinInfo lastPocketedWhiteCoin = pocketedWhiteCoinsArray[noOfPocketedWhiteCoins];
					
					InitAndGetAllCoinsInTheCircle();
					PlaceTheDueInTheCircle(lastPocketedWhiteCoin);
				}
			}
			else if(userCoin == "black"){
				if(noOfPocketedBlackCoins >= 1){
					BringTheQueenOnTop(pocketedBlackCoinsArray, noOfPocketedBlackCoins);
					noOfPocketedBlackCoins --;
					CoinInfo lastPocketedBlackCoin = pocketedBlackCoinsArray[noOfPocketedBlackCoins];
					
					InitAndGetAllCoinsInTheCircle();
					PlaceTheDueInTheCircle(lastPocketedBlackCoin);
				}
			}
		}
		else if(strikeBy == "computer"){
			if(computerCoin == "white"){
				if(noOfPocketedWhiteCoins >= 1){
					BringTheQueenOnTop(pocketedWhiteCoinsArray, noOfPocketedWhiteCoins);
					noOfPocketedWhiteCoins --;
					CoinInfo lastPocketedWhiteCoin = pocketedWhiteCoinsArray[noOfPocketedWhiteCoins];
					
					InitAndGetAllCoinsInTheCircle();
					PlaceTheDueInTheCircle(lastPocketedWhiteCoin);
				}
			}
			else if(computerCoin == "black"){
				if(noOfPocketedBlackCoins >= 1){
					BringTheQueenOnTop(pocketedBlackCoinsArray, noOfPocketedBlackCoins);
					noOfPocketedBlackCoins --;
					CoinInfo lastPocketedBlackCoin = pocketedBlackCoinsArray[noOfPocketedBlackCoins];
					
					InitAndGetAllCoinsInTheCircle();
					PlaceTheDueInTheCircle(lastPocketedBlackCoin);
				}
			}
		}
	}
	
	/// <summary>
	/// Brings the queen on top of the pocketed coins, as own coins may be pocketed after it in the same shot.
	/// The top coin takes the queen's place in the row; the queen goes back on the board next.
	/// </summary>
	private void BringTheQueenOnTop(CoinInfo[] pocketedCoinsArray, int noOfPocketedCoins){
		// Only the first noOfPocketedCoins entries are live; anything after them is left over from
		// earlier.
		int queenPocketedIndex = System.Array.IndexOf(pocketedCoinsArray, coin[queenIndex], 0, noOfPocketedCoins);
		if(queenPocketedIndex >= 0){
			CoinInfo topCoin = pocketedCoinsArray[noOfPocketedCoins - 1];
			topCoin.menuPosition = coin[queenIndex].menuPosition;
			topCoin.p0 = topCoin.menuPosition;
			topCoin.p1 = topCoin.menuPosition;
			
			// The queen and the top coin swap places, and the top coin takes the queen's menu
			// slot, so the row stays without gaps.
			pocketedCoinsArray[queenPocketedIndex] = topCoin;
			pocketedCoinsArray[noOfPocketedCoins - 1] = coin[queenIndex];
		}
	}
	
	/// <summary>
	/// Pays the white coin as penalty.
	/// </summary>
	/// <param name='penalityPayableBy'>
	/// Penality payable by.
	/// </param>
	private void PayTheWhiteCoinAsPenalty(string penalityPayableBy){
		if(noOfPocketedWhiteCoins >= 1){
			bool isWhiteCoinExceptQueen = true;
			int pocketedIndex = noOfPocketedWhiteCoins - 1;
			// The queen is never paid as a penalty. When it is on top, it swaps places and menu
			// slots with the coin below, which is then paid; a row holding only the queen pays
			// nothing.
			if(pocketedWhiteCoinsArray[pocketedIndex].type == "Queen"){
				if(pocketedIndex > 0){
					int decreasedIndex = pocketedIndex - 1;
					CoinInfo t0 = pocketedWhiteCoinsArray[pocketedIndex];
					CoinInfo t1 = pocketedWhiteCoinsArray[decreasedIndex];
					
					Vector2 tp = t0.menuPosition;
					t0.menuPosition = t1.menuPosition;
					t0.p0 = t1.menuPosition;
					t0.p1 = t1.menuPosition;
					
					t1.menuPosition = tp;
					t1.p0 = tp;
					t1.p1 = tp;
					
					pocketedWhiteCoinsArray[pocketedIndex] = t1;
					pocketedWhiteCoinsArray[decreasedIndex] = t0;
				}
				else if(pocketedIndex == 0){
					isWhiteCoinExceptQueen = false;
				}
			}
			if(isWhiteCoinExceptQueen){
				noOfPocketedWhiteCoins --;
				CoinInfo lastPocketedWhiteCoin = pocketedWhiteCoinsArray[noOfPocketedWhiteCoins];
		
				// The circle list is rebuilt before each placement, so a coin placed by an earlier
				// payment in the same turn is avoided.
				InitAndGetAllCoinsInTheCircle();
				PlaceTheDueInTheCircle(lastPocketedWhiteCoin);
			}
		}
	}
	
	/// <summary>
	/// Pays the black coin as penalty.
	/// </summary>
	/// <param name='penalityPayableBy'>
	/// Penality payable by.
	/// </param>
	private void PayTheBlackCoinAsPenalty(string penalityPayableBy){
		if(noOfPocketedBlackCoins >= 1){
			bool isBlackCoinExceptQueen = true;
			int pocketedIndex = noOfPocketedBlackCoins - 1;
			if(pocketedBlackCoinsArray[pocketedIndex].type == "Queen"){
				if(pocketedIndex > 0){
					int decreasedIndex = pocketedIndex - 1;
					CoinInfo t0 = pocketedBlackCoinsArray[pocketedIndex];
					CoinInfo t1 = pocketedBlackCoinsArray[decreasedIndex];
					
					Vector2 tp = t0.menuPosition;
					t0.menuPosition = t1.menuPosition;
					t0.p0 = t1.menuPosition;
					t0.p1 = t1.menuPosition;
					
					t1.menuPosition = tp;
					t1.p0 = tp;
					t1.p1 = tp;
					
					pocketedBlackCoinsArray[pocketedIndex] = t1;
					pocketedBlackCoinsArray[decreasedIndex] = t0;
				}
				else if(pocketedIndex == 0){
					isBlackCoinExceptQueen = false;
				}
			}
			if(isBlackCoinExceptQueen){
				noOfPocketedBlackCoins --;
				CoinInfo lastPocketedBlackCoin = pocketedBlackCoinsArray[noOfPocketedBlackCoins];
				
				InitAndGetAllCoinsInTheCircle();
				PlaceTheDueInTheCircle(lastPocketedBlackCoin);
			}
		}
	}
	
	/// <summary>
	/// Checks for changing the turn, if one set of colored coins are pocketed successfully then the same person will strike again else the next player will.
	/// </summary>
	private void CheckForChangingTheTurn(){
		bool isChangeTurn= false;
		
		// On an empty shot the turn passes, and a queen awaiting cover goes back on the board.
		if(noOfCoinsPocketedInThisTurn == 0){	// Empty Shot
			isChangeTurn = true;
			
			if(queenCoveringShot){
				queenCoveringShot = false;
				PlaceTheQueenBackOnTheBoard();
			}
		}
		else if(strikerPocketedInThisTurn && noOfCoinsPocketedInThisTurn == 1){	// Striker Only
			// When only the striker is pocketed, the turn passes, a pending queen goes back, and
			// the striking side returns one own coin to the centre.
			isChangeTurn = true;
			
			if(queenCoveringShot){
				queenCoveringShot = false;
				PlaceTheQueenBackOnTheBoard();
			}
			if(strikeBy == "user"){
				if(userCoin == "white"){
					PayTheWhiteCoinAsPenalty("user");
				}
				else if(userCoin == "black"){
					PayTheBlackCoinAsPenalty("user");
				}
			}
			else if(strikeBy == "computer"){
				if(computerCoin == "white"){
					PayTheWhiteCoinAsPenalty("computer");
				}
				else if(computerCoin == "black"){
					PayTheBlackCoinAsPenalty("computer");
				}
			}
		}
		else if (!strikerPocketedInThisTurn && noOfCoinsPocketedInThisTurn >= 1){
			if(strikeBy == "user"){
				if(userCoin == "white"){
					// When none of the striker's own coins went in and the queen is not involved,
					// the turn passes.
					if(!whitePocketedInThisTurn && !queenPocketedInThisTurn && !queenCoveringShot){									// Black Carromman and Queen won't get in this 
						isChangeTurn = true;
					}
					else{
						// An own coin with the queen, pocketed this shot or pending, covers the
						// queen for the striking side.
						if(((queenPocketedInThisTurn || queenCoveringShot) && whitePocketedInThisTurn)){						// As White Carromman pocketed and already queen is pocketed or covering the shot.
							queenCoveredBy =  "user";
							queenCoveringShot =false;
						}
						else if(((queenPocketedInThisTurn || queenCoveringShot) && !whitePocketedInThisTurn && blackPocketedInThisTurn)){	// queen pocketed in last turn and black pocketed this turn.
							
							isChangeTurn = true;
							queenCoveredBy =  "computer";	// user has to pay white
							
							// The queen goes to the opponent's row. The decrement drops the top
							// entry of the striking side's row, and that entry is the queen here:
							// it was filed there when pocketed, and no own coin has been added
							// since.
							noOfPocketedWhiteCoins --;	// decrement the white pocketed carromman's value, as it is awarded to queen.
							
							coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedBlackCoins, blackCoinsMenuPositionGO.transform.position.z);
							coin[queenIndex].p0 = coin[queenIndex].menuPosition;
							coin[queenIndex].p1 = coin[queenIndex].menuPosition;
							coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
							
							pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
							noOfPocketedBlackCoins ++;
							
							queenCoveringShot = false;
						}
						else if(queenPocketedInThisTurn){
							// With the queen alone, the same side strikes again and must cover it
							// with an own coin.
							queenCoveringShot = true;
						}
					}
				}
				else if(userCoin == "black"){
					if(!blackPocketedInThisTurn && !queenPocketedInThisTurn && !queenCoveringShot){									// White Carromman and Queen won't get in this 
						isChangeTurn = true;
					}
					else{
						if(((queenPocketedInThisTurn || queenCoveringShot) && blackPocketedInThisTurn)){						// As Black Carromman pocketed and already queen is pocketed or covering the shot.
							queenCoveredBy =  "user";
							queenCoveringShot =false;
						}
						else if(((queenPocketedInThisTurn || queenCoveringShot) && !blackPocketedInThisTurn && whitePocketedInThisTurn)){	// queen pocketed in last turn and white pocketed this turn.
							
							isChangeTurn = true;
							queenCoveredBy =  "computer";	// user has to pay black
							
							noOfPocketedBlackCoins --;	// decrement the black pocketed carromman's value, as it is awarded to queen.
							
							coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedWhiteCoins, whiteCoinsMenuPositionGO.transform.position.z);
							coin[queenIndex].p0 = coin[queenIndex].menuPosition;
							coin[queenIndex].p1 = coin[queenIndex].menuPosition;
							coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
							
							pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
							noOfPocketedWhiteCoins ++;
							
							queenCoveringShot = false;
						}
						else if(queenPocketedInThisTurn){
							queenCoveringShot = true;
						}
					}
				}
			}
			else if(strikeBy == "computer"){
				if(computerCoin == "white"){
					if(!whitePocketedInThisTurn && !queenPocketedInThisTurn && !queenCoveringShot){									// Black Carromman and Queen won't get in this 
						isChangeTurn = true;
					}
					else{
						if(((queenPocketedInThisTurn || queenCoveringShot) && whitePocketedInThisTurn)){						// As White Carromman pocketed and already queen is pocketed or covering the shot.
							queenCoveredBy =  "computer";
							queenCoveringShot =false;
						}
						else if(((queenPocketedInThisTurn || queenCoveringShot) && !whitePocketedInThisTurn && blackPocketedInThisTurn)){	// queen pocketed in last turn and black pocketed this turn.
							
							isChangeTurn = true;
							queenCoveredBy =  "user";	// computer has to pay white
							
							noOfPocketedWhiteCoins --;	// decrement the white pocketed carromman's value, as it is awarded to queen.
							
							coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedBlackCoins, blackCoinsMenuPositionGO.transform.position.z);
							coin[queenIndex].p0 = coin[queenIndex].menuPosition;
							coin[queenIndex].p1 = coin[queenIndex].menuPosition;
							coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
							
							pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
							noOfPocketedBlackCoins ++;
							
							queenCoveringShot = false;
						}
						else if(queenPocketedInThisTurn){
							queenCoveringShot = true;
						}
					}
				}
				else if(computerCoin == "black"){
					if(!blackPocketedInThisTurn && !queenPocketedInThisTurn && !queenCoveringShot){									// White Carromman and Queen won't get in this 
						isChangeTurn = true;
					}
					else{
						if(((queenPocketedInThisTurn || queenCoveringShot) && blackPocketedInThisTurn)){						// As Black Carromman pocketed and already queen is pocketed or covering the shot.
							queenCoveredBy =  "computer";
							queenCoveringShot =false;
						}
						else if(((queenPocketedInThisTurn || queenCoveringShot) && !blackPocketedInThisTurn && whitePocketedInThisTurn)){	// queen pocketed in last turn and white pocketed this turn.
							
							isChangeTurn = true;
							queenCoveredBy =  "user";	// computer has to pay black
							
							noOfPocketedBlackCoins --;	// decrement the black pocketed carromman's value, as it is awarded to queen.
							
							coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedWhiteCoins, whiteCoinsMenuPositionGO.transform.position.z);
							coin[queenIndex].p0 = coin[queenIndex].menuPosition;
							coin[queenIndex].p1 = coin[queenIndex].menuPosition;
							coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
							
							pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
							noOfPocketedWhiteCoins ++;
							
							queenCoveringShot = false;
						}
						else if(queenPocketedInThisTurn){
							queenCoveringShot = true;
						}
					}
				}
			}
		}
		else if(strikerPocketedInThisTurn && noOfCoinsPocketedInThisTurn > 1){
			// When the striker goes in with other coins, a finishing shot is judged first, while
			// the rows still hold this shot's coins.
			CheckLastCarrommanFoulCases();
			if(winner == string.Empty){	// haven't occurred in lastcarromman condition, that is final condition, so we move ahead with the game logic.
				if(strikeBy =="user"){
					if(userCoin == "white"){
						if((whitePocketedInThisTurn || queenPocketedInThisTurn)){	
							if(queenPocketedInThisTurn){
								// A queen pocketed together with the striker always goes back to
								// the board first.
								PlaceTheQueenBackOnTheBoard();
							}
							// Each own coin pocketed with the striker is returned, plus one more
							// as the penalty, so two whites pocketed gives three payments. Each
							// payment does nothing when the row has no plain coin left.
							for (int j = 1; j <= noOfWhitePocketedInThisTurn + 1; j ++){
								PayTheWhiteCoinAsPenalty("user");
							}
						}
						else if(blackPocketedInThisTurn){							
							isChangeTurn = true;
							if(queenCoveringShot){
								queenCoveringShot = false;
								queenCoveredBy =  "computer";	// user has to pay white
							
								noOfPocketedWhiteCoins --;	// decrement the white pocketed carromman's value, as it is awarded to queen.
							
								coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedBlackCoins, blackCoinsMenuPositionGO.transform.position.z);
								coin[queenIndex].p0 = coin[queenIndex].menuPosition;
								coin[queenIndex].p1 = coin[queenIndex].menuPosition;
								coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
							
								pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
								noOfPocketedBlackCoins ++;
							}
							// With an opponent's coin and the striker, the turn passes, a pending
							// queen is awarded to the opponent, and one own coin is paid.
							PayTheWhiteCoinAsPenalty("user");
						}
					}
					else if(userCoin == "black"){
						if((blackPocketedInThisTurn || queenPocketedInThisTurn)){	
							if(queenPocketedInThisTurn){
								PlaceTheQueenBackOnTheBoard();
							}
							for (int j = 1; j <= noOfBlackPocketedInThisTurn + 1; j ++){
								PayTheBlackCoinAsPenalty("user");
							}
						}
						else if(whitePocketedInThisTurn){
							isChangeTurn = true;
							if(queenCoveringShot){
								queenCoveringShot = false;
								queenCoveredBy =  "computer";	// user has to pay black
							
								noOfPocketedBlackCoins --;	// decrement the black pocketed carromman's value, as it is awarded to queen.
							
								coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedWhiteCoins, whiteCoinsMenuPositionGO.transform.position.z);
								coin[queenIndex].p0 = coin[queenIndex].menuPosition;
								coin[queenIndex].p1 = coin[queenIndex].menuPosition;
								coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
							
								pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
								noOfPocketedWhiteCoins ++;
							}
							PayTheBlackCoinAsPenalty("user");
						}
					}
				}
				else if(strikeBy == "computer"){
					if(computerCoin == "white"){
						if(whitePocketedInThisTurn || queenPocketedInThisTurn){	
							if(queenPocketedInThisTurn){
								PlaceTheQueenBackOnTheBoard();
							}
							for (int j = 1; j <= noOfWhitePocketedInThisTurn + 1; j ++){
								PayTheWhiteCoinAsPenalty("computer");
							}
						}
						else if(blackPocketedInThisTurn){							
							isChangeTurn = true;
							if(queenCoveringShot){
								queenCoveringShot = false;
								queenCoveredBy =  "user";	// computer has to pay white
							
								noOfPocketedWhiteCoins --;	// decrement the white pocketed carromman's value, as it is awarded to queen.
							
								coin[queenIndex].menuPosition = new Vector2(blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedBlackCoins, blackCoinsMenuPositionGO.transform.position.z);
								coin[queenIndex].p0 = coin[queenIndex].menuPosition;
								coin[queenIndex].p1 = coin[queenIndex].menuPosition;
								coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
							
								pocketedBlackCoinsArray[noOfPocketedBlackCoins] = coin[queenIndex];
								noOfPocketedBlackCoins ++;
							}
							PayTheWhiteCoinAsPenalty("computer");
						}
					}
					else if(computerCoin == "black"){
						if(blackPocketedInThisTurn || queenPocketedInThisTurn){	
							if(queenPocketedInThisTurn){
								PlaceTheQueenBackOnTheBoard();
							}
							for (int j = 1; j <= noOfBlackPocketedInThisTurn + 1; j ++){
								PayTheBlackCoinAsPenalty("computer");
							}
						}
						else if(whitePocketedInThisTurn){
							isChangeTurn = true;
							if(queenCoveringShot){
								queenCoveringShot = false;
								queenCoveredBy =  "user";	// computer has to pay black
							
								noOfPocketedBlackCoins --;	// decrement the black pocketed carromman's value, as it is awarded to queen.
							
								coin[queenIndex].menuPosition = new Vector2(whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap) * noOfPocketedWhiteCoins, whiteCoinsMenuPositionGO.transform.position.z);
								coin[queenIndex].p0 = coin[queenIndex].menuPosition;
								coin[queenIndex].p1 = coin[queenIndex].menuPosition;
								coin[queenIndex].clip.transform.position = coin[queenIndex].menuPosition;
							
								pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = coin[queenIndex];
								noOfPocketedWhiteCoins ++;
							}
							PayTheBlackCoinAsPenalty("computer");
						}
					}
				}
			}
		}
		
		// A win is looked for only after the shot's penalties and queen moves are applied.
		if(winner == string.Empty){	// if noone
			CheckForPossibleWinner();
		}

		if(winner != string.Empty){
			ShowInstruction(false, string.Empty);
			// action -1 halts FixedUpdate's state machine; AnnounceTheWinner picks up winner in
			// the same step.
			action = -1;
		}
		else if(isChangeTurn){
			if(strikeBy == "user"){
				strikeBy = "computer";
			}
			else if(strikeBy == "computer"){
				strikeBy = "user";
			}
		}
		if(winner == string.Empty){
			if(strikeBy =="user"){
				if(queenCoveringShot){
					ShowInstruction(true, "CoverTheQueen");
				}else 
				ShowInstruction(true, "YourTurn");
			}else if(strikeBy =="computer"){
				ShowInstruction(true, "MobileTurn");
			}
		}
	}

	private void CheckForPossibleWinner(){
		// Rows count the queen with the side that holds it. A side that covered the queen wins at
		// maxColoredCoins + 1 (10); a side whose opponent holds it wins at 9. The score counts the
		// loser's coins still on board, plus 3 when the winner holds the queen: a white row of 10
		// with the queen against 4 blacks scores 9 - 4 + 3 = 8.
		if(strikeBy == "user"){
			if(userCoin == "white"){
				if(queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins + 1){
					winner = "user";
					winnerScore = maxColoredCoins - noOfPocketedBlackCoins + 3;
				}
				if(queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins ){
					winner = "user";
					// Here the black row includes the queen, so the - 1 removes it; a black row of
					// 5 scores 9 - 4 = 5.
					winnerScore = maxColoredCoins - (noOfPocketedBlackCoins - 1);
				}
				if(queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = maxColoredCoins - (noOfPocketedWhiteCoins - 1);
				}
				else if(queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins + 1){
					winner = "computer";
					winnerScore = maxColoredCoins - noOfPocketedWhiteCoins + 3;
				}
				else if(queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = 3;
				}
				else if(queenCoveredBy == string.Empty && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = maxColoredCoins - noOfPocketedWhiteCoins + 3;
				}
			}
			else if (userCoin == "black"){
				if(queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins + 1){
					winner = "user";
					winnerScore = maxColoredCoins - noOfPocketedWhiteCoins + 3;
				}
				if(queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins ){
					winner = "user";
					winnerScore = maxColoredCoins - (noOfPocketedWhiteCoins - 1);
				}
				if(queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = maxColoredCoins - (noOfPocketedBlackCoins - 1);
				}
				else if(queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins + 1){
					winner = "computer";
					winnerScore = maxColoredCoins - noOfPocketedBlackCoins + 3;
				}
				else if(queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = 3;
				}
				else if(queenCoveredBy == string.Empty && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = maxColoredCoins - noOfPocketedBlackCoins + 3;
				}
			}
		}
		else if(strikeBy == "computer"){
			if(computerCoin == "white"){
				if(queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins + 1){
					winner = "computer";
					winnerScore = maxColoredCoins - noOfPocketedBlackCoins + 3;
				}
				if(queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins ){
					winner = "computer";
					winnerScore = maxColoredCoins - (noOfPocketedBlackCoins - 1);
				}
				if(queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "user";
					winnerScore = maxColoredCoins - (noOfPocketedWhiteCoins - 1);
				}
				else if(queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins + 1){
					winner = "user";
					winnerScore = maxColoredCoins - noOfPocketedWhiteCoins + 3;
				}
				else if(queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "user";
					winnerScore = 3;
				}
				else if(queenCoveredBy == string.Empty && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "user";
					winnerScore = maxColoredCoins - noOfPocketedWhiteCoins + 3;
				}
			}
			else if (computerCoin == "black"){
				if(queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins + 1){
					winner = "computer";
					winnerScore = maxColoredCoins - noOfPocketedWhiteCoins + 3;
				}
				if(queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins ){
					winner = "computer";
					winnerScore = maxColoredCoins - (noOfPocketedWhiteCoins - 1);
				}
				if(queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "user";
					winnerScore = maxColoredCoins - (noOfPocketedBlackCoins - 1);
				}
				else if(queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins + 1){
					winner = "user";
					winnerScore = maxColoredCoins - noOfPocketedBlackCoins + 3;
				}
				else if(queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "user";
					winnerScore = 3;
				}
				else if(queenCoveredBy == string.Empty && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "user";
					winnerScore = maxColoredCoins - noOfPocketedBlackCoins + 3;
				}
			}
		}
	}
	
	/// <summary>
	/// Checks the last carromman foul cases. Used to check whether there is foul case for last coin pocketed condition.
	/// </summary>
	private void CheckLastCarrommanFoulCases(){
		if(strikeBy == "user"){
			if(userCoin == "white"){
				// With the striker pocketed on a finishing shot, every case here hands the game to
				// the other side, scoring 3 or 1.
				if(queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = 3;
				}
				else if(queenCoveredBy == string.Empty && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = maxColoredCoins - noOfPocketedWhiteCoins + 3;
				}
				else if(queenCoveredBy == "computer" && noOfPocketedWhiteCoins == maxColoredCoins && noOfPocketedBlackCoins == (maxColoredCoins + 1)){
					winner = "computer";
					winnerScore = 3;
				}
				else if(queenCoveredBy == "user" && noOfPocketedWhiteCoins == (maxColoredCoins + 1) && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = 1;
				}
			}
			else if(userCoin == "black"){
				if(queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = 3;
				}
				else if(queenCoveredBy == string.Empty && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = maxColoredCoins - noOfPocketedBlackCoins + 3;
				}
				else if(queenCoveredBy == "computer" && noOfPocketedBlackCoins == maxColoredCoins && noOfPocketedWhiteCoins == (maxColoredCoins + 1)){
					winner = "computer";
					winnerScore = 3;
				}
				else if(queenCoveredBy == "user" && noOfPocketedBlackCoins == (maxColoredCoins + 1) && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "computer";
					winnerScore = 1;
				}
			}
		}
		if(strikeBy == "computer"){
			if(computerCoin == "white"){
				if(queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "user";
					winnerScore = 3;
				}
				else if(queenCoveredBy == string.Empty && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "user";
					winnerScore = maxColoredCoins - noOfPocketedWhiteCoins + 3;
				}
				else if(queenCoveredBy == "user" && noOfPocketedWhiteCoins == maxColoredCoins && noOfPocketedBlackCoins == (maxColoredCoins + 1)){
					winner = "user";
					winnerScore = 3;
				}
				else if(queenCoveredBy == "computer" && noOfPocketedWhiteCoins == (maxColoredCoins + 1) && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "user";
					winnerScore = 1;
				}
			}
			else if(computerCoin == "black"){
				if(queenCoveredBy == string.Empty && !queenPocketedInThisTurn && noOfPocketedBlackCoins == maxColoredCoins){
					winner = "user";
					winnerScore = 3;
				}
				else if(queenCoveredBy == string.Empty && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "user";
					winnerScore = maxColoredCoins - noOfPocketedBlackCoins + 3;
				}
				else if(queenCoveredBy == "user" && noOfPocketedBlackCoins == maxColoredCoins && noOfPocketedWhiteCoins == (maxColoredCoins + 1)){
					winner = "user";
					winnerScore = 3;
				}
				else if(queenCoveredBy == "computer" && noOfPocketedBlackCoins == (maxColoredCoins + 1) && noOfPocketedWhiteCoins == maxColoredCoins){
					winner = "user";
					winnerScore = 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Inits the and get all coins in the circle.
	/// </summary>
	private void InitAndGetAllCoinsInTheCircle(){
		// Collects the onBoard coins, striker excluded, within 70 of the centre, and resets the
		// search to the exact centre.
		dueCoinDistanceFromCircle = 0f;
		dueCoinPreferredX = 0;
		dueCoinPreferredZ = 0;
		scanAngleForDueCoin = 0;
		noOfCoinsInTheCircle = 0;
		
		for(int i = 0; i < noOfCoins; i ++){
			CoinInfo cc = coin[i];
			if(cc.type != "Striker" && cc.coinStatus == "onBoard"){
				float dist = DistanceBetweenTwoVector2s(new Vector3(0f, 0f, 0f), cc.clip.transform.position);
				if(dist < 70f){
					coinsInTheCircleArray[noOfCoinsInTheCircle] = cc;
					noOfCoinsInTheCircle ++;
					if(dist == 0){
						// With a coin exactly on the centre, the search starts at a radius of 2 ×
						// carromMenRadius - 2 (22 at a MinScaleRatio of 1).
						dueCoinDistanceFromCircle = carromMenRadius * 2 - 2f;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Places the due in the circle.
	/// </summary>
	/// <param name='v'>
	/// V;
	/// </param>
	private void PlaceTheDueInTheCircle(CoinInfo v){
		// A spot is free when it is at least two coin radii from every coin in the circle list;
		// the coin being placed is not part of that list.
		bool isPlaceFound = true;
		for(int i = 0; i < noOfCoinsInTheCircle; i ++){
			CoinInfo c = coinsInTheCircleArray[i];
			if(DistanceBetweenTwoVector2s(new Vector3(dueCoinPreferredX, 0f, dueCoinPreferredZ), c.clip.transform.position) < carromMenRadius * 2){
				isPlaceFound = false;
				break;
			}
		}
		if(isPlaceFound){
			v.vx = 0;
			v.vy = 0;
			
			v.p0 = new Vector2(dueCoinPreferredX, dueCoinPreferredZ);
			v.p1 = new Vector2(dueCoinPreferredX, dueCoinPreferredZ);
			v.coinStatus = "onBoard";
			v.clip.transform.position = new Vector3(dueCoinPreferredX, 0f, dueCoinPreferredZ);
		}
		else{
			if(scanAngleForDueCoin == 0)
			{
				// This is a spiral search. Each try turns 10°, so one ring is 36 tries, and every
				// time the angle comes back to 0 the radius grows by 2. The first miss at the
				// centre moves to radius 2 at 10°.
				dueCoinDistanceFromCircle += 2;
			}
			scanAngleForDueCoin += 10;
			if(scanAngleForDueCoin >= 360){
				scanAngleForDueCoin = 0;
			}
			dueCoinPreferredX = dueCoinDistanceFromCircle * Mathf.Cos(scanAngleForDueCoin * DEG2RAD);
			dueCoinPreferredZ = dueCoinDistanceFromCircle * Mathf.Sin(scanAngleForDueCoin * DEG2RAD);
			
			// Each try is a recursive call, so depth grows by 36 per ring searched.
			PlaceTheDueInTheCircle(v);
		}
	}
	
	/// <summary>
	/// Changes the striker scan references.
	/// </summary>
	private void ChangeStrikerScanReferences(){
		if(strikeBy == "user"){
			strikerScanPointLeftTop.x = userLeftBoundary.transform.position.x - (strikerRadius * 2);
			strikerScanPointLeftTop.y = userLeftBoundary.transform.position.z + (strikerRadius * 2);
			strikerScanPointRightBottom.x = userRightBoundary.transform.position.x + (strikerRadius * 2);
			strikerScanPointRightBottom.y = userRightBoundary.transform.position.z - (strikerRadius * 2);
			
			strikerPositionLeftBoundary = userLeftBoundary;
			strikerPositionRightBoundary = userRightBoundary;
			
			// The start position moves to the striking side: negative z for the user, positive for
			// the computer.
			strikerInitPosition = new Vector3(strikerInitPosition.x, 0f, -Mathf.Abs(strikerInitPosition.z));
		}
		else if(strikeBy == "computer"){
			strikerScanPointLeftTop.x = computerLeftBoundary.transform.position.x - (strikerRadius * 2);
			strikerScanPointLeftTop.y = computerLeftBoundary.transform.position.z + (strikerRadius * 2);
			strikerScanPointRightBottom.x = computerRightBoundary.transform.position.x + (strikerRadius * 2);
			strikerScanPointRightBottom.y = computerRightBoundary.transform.position.z - (strikerRadius * 2);
			
			strikerPositionLeftBoundary = computerLeftBoundary;
			strikerPositionRightBoundary = computerRightBoundary;
			
			strikerInitPosition = new Vector3(strikerInitPosition.x, 0f, Mathf.Abs(strikerInitPosition.z));
		}
	}
	
	/// <summary>
	/// Gets the coins index to be scan for striker position. Coins present in the striker active zone.
	/// </summary>
	private void GetCoinsIndexToBeScanForStrikerPosition(){
		for(int i = 0; i < noOfCoins; i++){	// just block striker area coins.
			if(i!= strikerIndex){
				CoinInfo cc = coin[i];
				Vector3 cp = cc.clip.transform.position;
				// The box spans the striking side's baseline ends, widened by 2 × strikerRadius on
				// every side. Coins are listed by where their transform is, whatever their
				// coinStatus.
				if(strikerScanPointLeftTop.x < cp.x && cp.x < strikerScanPointRightBottom.x && strikerScanPointLeftTop.y > cp.z && cp.z > strikerScanPointRightBottom.y){
					coinIndexArrayForStrikerPosition[coinIndexArrayLength] = i;
					coinIndexArrayLength ++;
				}
			}
		}
	}
	/// <summary>
	/// Determines whether this instance can position the striker for back shot the specified preferredStrikerPos.
	/// Check whether striker can be place in the position and checks for obstacle condition and returns a bool.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance can position the striker for back shot the specified preferredStrikerPos; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='preferredStrikerPos'>
	/// Preferred striker position.
	/// </param>
	private bool CanPositionTheStrikerForBackShot(Vector3 preferredStrikerPos){
		float minDistance = strikerRadius + carromMenRadius + 1f;

		bool isPlaceFound = true;
		float distance;
		for(int i = 0; i < (coinIndexArrayLength); i ++){
			int j = coinIndexArrayForStrikerPosition[i];
			if(j != strikerIndex){
				CoinInfo cc = coin[j];
				distance = DistanceBetweenTwoVector2s(preferredStrikerPos, cc.clip.transform.position);
				
				if(distance < minDistance ){
					isPlaceFound = false;
					break;
				}
			}
		}
		if(isPlaceFound){
			Vector3 reboundVector3 = new Vector3((preferredStrikerPos.x + selectedComputerCoinPosition.x)/2, 0, boardRightBottom.transform.position.z - strikerRadius);	// where the striker meets the board edge
			// The bank path is checked from the cushion point back to the striker spot. Any
			// onBoard coin within one summed radius of that line blocks it.
			isPlaceFound = !IsObstacleCoinOnTheWayForBackShot(reboundVector3, preferredStrikerPosition, carromMenRadius + strikerRadius);
		}
		return isPlaceFound;
	}
	
	/// <summary>
	/// Determines whether this instance can position the striker the specified preferredStrikerPos targetComputerCoin.
	/// Check whether striker can be place in the position and checks for obstacle condition and returns a bool.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance can position the striker the specified preferredStrikerPos targetComputerCoin; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='preferredStrikerPos'>
	/// Preferred strikerposition.
	/// </param>
	/// <param name='targetComputerCoin'>
	/// Target computer carrom.
	/// </param>
	private bool CanPositionTheStriker(Vector3 preferredStrikerPos, CoinInfo targetComputerCoin){
		float minDistance = strikerRadius + carromMenRadius + 1f;

		bool isPlaceFound = true;
		float distance;
		for(int i = 0; i < (coinIndexArrayLength); i ++){
			int j = coinIndexArrayForStrikerPosition[i];
			if(j != strikerIndex){
				CoinInfo cc = coin[j];
				distance = DistanceBetweenTwoVector2s(preferredStrikerPos, cc.clip.transform.position);
				
				if(distance < minDistance ){
					isPlaceFound = false;
					break;
				}
			}
		}
		if(isPlaceFound){
			// The striker's path is checked from the aim point back to the spot, ignoring the
			// target coin and the striker itself.
			isPlaceFound = !IsObstacleCoinOnTheWay( targetComputerCoin, strikerCollisionVector3, preferredStrikerPosition, carromMenRadius + strikerRadius);
		}
		return isPlaceFound;
	}
	
	/// <summary>
	/// Positions the striker.
	/// </summary>
	private void PositionTheStriker(){
		
		// A spot is free when it is at least strikerRadius + carromMenRadius + 1 from every coin
		// in the scan list (27.5 at a MinScaleRatio of 1).
		float minDistance = strikerRadius + carromMenRadius + 1f;

		bool isPlaceFound = true;
		float distance;
		for(int i = 0; i < (coinIndexArrayLength); i ++){
			int j = coinIndexArrayForStrikerPosition[i];
			if(j != strikerIndex){
				CoinInfo cc = coin[j];
				distance = DistanceBetweenTwoVector2s(preferredStrikerPosition, cc.clip.transform.position);
				
				if(distance < minDistance ){
					isPlaceFound = false;
					break;
				}
			}
		}
		// A blocked spot starts an outward search from strikerOriginX, alternating sides one unit
		// further each round: origin + 1, origin - 1, origin + 2, origin - 2, and so on. Once one
		// side reaches its boundary, only the other side is tried. Once both have, the striker
		// goes back to strikerOriginX even if it still overlaps.
		if(!isPlaceFound){
			if(preferredStrikerPositioningSide == "right"){
				preferredStrikerPosition.x = strikerOriginX + strikerTempX;
				if(preferredStrikerPosition.x >= strikerPositionRightBoundary.transform.position.x){
					rightSideLimitReached = true;
				}
					
				if(!leftSideLimitReached){
					preferredStrikerPositioningSide = "left";
				}
			}
			else if(preferredStrikerPositioningSide == "left"){
				preferredStrikerPosition.x = strikerOriginX - strikerTempX;
				if(preferredStrikerPosition.x <= strikerPositionLeftBoundary.transform.position.x){
					leftSideLimitReached = true;
				}
				
				if(!rightSideLimitReached){
					preferredStrikerPositioningSide = "right";
				}
			}
			
			if(preferredStrikerPositioningSide == "right" || (rightSideLimitReached == true && leftSideLimitReached == false) ){
				strikerTempX ++;
			}
			
			if(rightSideLimitReached && leftSideLimitReached){
				preferredStrikerPosition.x = strikerOriginX;
				isPlaceFound = true;
			}
		}
		if(isPlaceFound){
			striker.transform.position = preferredStrikerPosition;	
		}
		else{
			// Each recursion checks the spot chosen by the previous call, so depth grows by one
			// per tried position.
			PositionTheStriker();
		}
	}
	
	/// <summary>
	/// Announces who is the winner of the game. Then publishes the result.
	/// </summary>
	private void AnnounceTheWinner(){
		if(winner == "user"){
			ResultUI.instance.ShowResult();
			ResultUI.instance.ShowResult(0);

            // Result texts 0 and 2 are used for scores above 1; texts 1 and 3 for anything lower.
            if(winnerScore > 1){
                ResultUI.instance.DisplayResultText(0,winnerScore);
            }
            else{
                ResultUI.instance.DisplayResultText(1,winnerScore);
            }
            
			CONTROLLER.isInGame = false;
			winner = string.Empty;
		}else if(winner == "computer"){
			ResultUI.instance.ShowResult();
			ResultUI.instance.ShowResult(1);
			
			 if(winnerScore > 1){
                ResultUI.instance.DisplayResultText(2,winnerScore);
            }
            else{
                ResultUI.instance.DisplayResultText(3,winnerScore);
            }
			
			CONTROLLER.isInGame = false;
			winner = string.Empty;
		}
	}
	
/****** HELPER FUNCTIONS THAT IS USED COMMONLY BY VARIOUS FUNCTIONS MENTIONED ABOVE *****/

	/// <summary>
	/// Distances the between two vector2s.
	/// </summary>
	/// <returns>
	/// The between two vector2s.
	/// </returns>
	/// <param name='v1'>
	/// V1.
	/// </param>
	/// <param name='v2'>
	/// V2.
	/// </param>
	private float DistanceBetweenTwoVector2s(Vector3 v1, Vector3 v2) {
		// Distance in the XZ plane only; y is ignored.
		float x = v1.x - v2.x;
		float z = v1.z - v2.z;

		return Mathf.Sqrt(x * x + z * z);
	}
	
	/// <summary>
	/// Angles the between two vector2s.
	/// </summary>
	/// <returns>
	/// The between two vector2s.
	/// </returns>
	/// <param name='v1'>
	/// V1.
	/// </param>
	/// <param name='v2'>
	/// V2.
	/// </param>
	private float AngleBetweenTwoVectors(Vector3 v1, Vector3 v2){
		float x = v1.x - v2.x;
		float z = v1.z - v2.z;
		
		// Gives the heading of the vector from v2 to v1 in degrees, measured from +z toward +x, in
		// -180 to 180. That matches a Y euler rotation, so it is used directly for the arrow. For
		// v1 = (10, 0, 0) and v2 at the origin it is 90.
		return Mathf.Atan2(x, z) * RAD2DEG;
	}
	
	/// <summary>
	/// Converts the screen to world coordinates.
	/// </summary>
	/// <returns>
	/// The screen to world coordinates.
	/// </returns>
	/// <param name='screenVector3'>
	/// Screen vector3.
	/// </param>
	private Vector3 ConvertScreenToWorldCoordinates(Vector3 screenVector3 ){
		// Treats one screen pixel as one world unit and shifts the screen centre to the world
		// origin. On a 1280 × 720 screen, a tap at (740, 360) becomes (100, 0, 0).
		return new Vector3(screenVector3.x - screenWidthBy2, 0, screenVector3.z - screenHeightBy2);
	}
}
