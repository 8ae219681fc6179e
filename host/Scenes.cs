// The three scenes the game loads, as the engine would build them: each scene's objects with their
// components and the inspector values the game needs, in the same text form as the prefabs.
using UnityEngine;

/// <summary>
/// Holds each scene as text and gives it to the engine; no game logic runs here. In each text, a
/// line of the form path: components creates the object at that slash-separated path with those
/// components, the indented lines under it set its values, and lines starting with # are notes.
/// Values written with @ use the names of objects in the same text: GameManager's miniPoint list
/// names the objects miniPoints/miniPoint0 to miniPoint5, and thisRoot names UIRoot.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must run before any scene is loaded by name, because this is the only place the three names
	/// are tied to their texts. Each name gets a lambda rather than a built scene, so the text
	/// reaches Engine.BuildScene only when the engine calls that lambda.
	/// </summary>
	public static void Register()
	{
		// The menu scene. Its garage path is the one the menu tests check the shown bike under.
		// Its VersionManager holds five rider and five bike textures, while the Racing text holds
		// ten bike textures.
		Engine.RegisterScene("MainMenu", () => Engine.BuildScene(MainMenu));
		// The loading screen picks its picture from the nine track textures in AllTrackTextures,
		// the same list the menu's FakeLoading uses. The garage test expects this scene's load to
		// be reported before Racing's.
		Engine.RegisterScene("Loading", () => Engine.BuildScene(Loading));
		// The race scene. Its values feed the bike code directly: setMotoCtrlData reads
		// gravityControlCurve when gravity steering is on and joyControlCurve otherwise.
		// DalneroClass_MotoManager_.init indexes this VersionManager's ten-entry AllTexMoto with
		// motoAiIdx minus one, clamped at zero, so motoAiIdx values 0 to 10 land on entries 0 to
		// 9. The six motoCtrl slots and the six miniPoint entries match the six bikes.
		Engine.RegisterScene("Racing", () => Engine.BuildScene(Racing));
	}

	// ---- MainMenu ----
	// The garage (platform, rider, the inactive display models the shown bike is copied from), the
	// managers the menus reach through instance, and the UI root: the menu controller with the
	// career screen (switched on when shown; its first level entry is copied for the other 39),
	// the fake loading screen and the tutorial's highlight. The menu screens themselves are
	// prefabs under Resources/UI.
	const string MainMenu = @"
mainCamera: Camera
  tag = MainCamera
  localPosition = (0, 1.6, -5)
garage: DalneroClass_Garage_
garage/motoShowPlatform:
garage/motoShowPlatform/rider: DalneroClass_PlayerControlInMenu_, MeshRenderer
  material = riderSuit
MotoShowManager: DalneroClass_MotoShowManager
MotoShowManager/models:
  active = false
MotoShowManager/models/MotoModels[0]: MeshRenderer
  material = motoPaint
MotoShowManager/models/MotoModels[1]: MeshRenderer
  material = motoPaint
MotoShowManager/models/MotoModels[2]: MeshRenderer
  material = motoPaint
MotoShowManager/models/MotoModels[3]: MeshRenderer
  material = motoPaint
MotoShowManager/models/MotoModels[4]: MeshRenderer
  material = motoPaint
MotoShowManager/models/MotoModels[5]: MeshRenderer
  material = motoPaint
MotoShowManager/models/MotoModels[6]: MeshRenderer
  material = motoPaint
AudioManager: DalneroClass_AudioManager
DayTimerManager: DalneroClass_DayTimerManager
Timer: DalneroClass_Timer
VersionManager: DalneroClass_VersionManager
  AllTexRole_ = [role0, role1, role2, role3, role4]
  AllTexMoto = [moto0, moto1, moto2, moto3, moto4]
PlayAnim_PauseTime: DalneroClass_PlayAnim_PauseTime
UIRoot: UIRoot
UIRoot/Camera: Camera
UIRoot/Camera/Anchor/MainMenu: DalneroClass_MainMenuManagerMenu, DalneroClass_ControlInMainMenu
  dalneroVib_thisUIRoot = @UIRoot
UIRoot/Camera/Anchor/MainMenu/CareerModeMenuObj: DalneroClass_CareerMode_Menu
  active = false
  trackTextures = [agt, mountain, indiana, br01, italy, br02, holland, japan, malaysia]
  cupTextures = [goldCup, silverCup, bronzeCup]
UIRoot/Camera/Anchor/MainMenu/CareerModeMenuObj/BtnNext: UIButton
UIRoot/Camera/Anchor/MainMenu/CareerModeMenuObj/levels/level1: DalneroClass_LevelItems, UIButton
  dalneroVib_TrackBtn = @CareerModeMenuObj/levels/level1
UIRoot/Camera/Anchor/MainMenu/CareerModeMenuObj/levels/level1/dalneroVib_RankObj/dalneroVib_RankNumLabel: UILabel
UIRoot/Camera/Anchor/MainMenu/CareerModeMenuObj/levels/level1/dalneroVib_RankObj/dalneroVib_cupTexture: UITexture
UIRoot/Camera/Anchor/FakeLoading: DalneroClass_FakeLoadingMenu
  AllTrackTextures = [agt, mountain, indiana, br01, italy, br02, holland, japan, malaysia]
UIRoot/Camera/Anchor/Turtorial: DalneroClass_TurtorialController
UIRoot/Camera/Anchor/Turtorial/background:
  active = false
UIRoot/Camera/Anchor/Turtorial/ojHighLight: UISprite, Animation
  active = false
UIRoot/Camera/Anchor/Turtorial/txtTouchToContinue:
  active = false
";

	// ---- Loading ----
	const string Loading = @"
# The loading screen: the next track's picture, the goal of its race kind, the progress of the load.
Loading: DalneroClass_Loading
  dalneroVib_rotateSpeed = 180
  AllTrackTextures = [agt, mountain, indiana, br01, italy, br02, holland, japan, malaysia]
Loading/currentTrack: UITexture
Loading/description: UILabel
Loading/circleSprite: UISprite
Loading/progressTXT: UILabel
";

	// ---- Racing ----
	const string Racing = @"
# The race: GameManager loads the track, the six bikes and the minimap from Resources and sets up
# the rest; its six bike slots stay empty until Start fills them.
GameManager: DalneroClass_GameManager
  mainCamera = null
  playerMoto = null
  speedEffect = null
  motoCtrl = [null, null, null, null, null, null]
  thisRoot = @UIRoot
  miniPoint = [@miniPoint0, @miniPoint1, @miniPoint2, @miniPoint3, @miniPoint4, @miniPoint5]
  engineAudio = @engineAudio
  audiosourceWin = @winAudio
  audiosourceFaild = @failAudio
  gravityControlCurve = [(-1, -1), (-0.2, -0.1), (0.2, 0.1), (1, 1)]
  joyControlCurve = [(-1, -1), (1, 1)]
  timeExtraAddAtCount = [9, 9, 9, 9]
  timeExtraAddWithDifficult = [15, 10, 5]
GameManager/engineAudio: AudioSource
GameManager/winAudio: AudioSource
GameManager/failAudio: AudioSource

# The chase camera, with the image effects.
Main Camera: Camera, DalneroClass_SmoothFollow, DalneroClass_SmoothLookatObj, ColorCorrectionEffect, EdgeDetectEffect, GrayscaleEffect
  tag = MainCamera
  myMotoCtrl = null
  MinDis = 4
  MaxDis_ = 6
  MINHeight = 1.5
  MAXHeight = 2.2
  Normal_Height = 1.8
  Back_VisionHeight = 1.5
  MinViewDis = 60
  MaxViewDis = 75
  shakeDistance = 2
  shakeEuler = 30
  RotateSpeed = 3
  ColorCorrectionEffect.shader = ColorCorrectionRamp
  ColorCorrectionEffect.textureRamp = colorRamp
  EdgeDetectEffect.shader = EdgeDetectColor
  GrayscaleEffect.shader = Grayscale
  GrayscaleEffect.textureRamp = grayRamp
  rampOffset = 0.1

# The camera that films the minimap; GameManager puts it where the track's data says.
uiCamera: Camera
miniPoints/miniPoint0: MeshRenderer
miniPoints/miniPoint1: MeshRenderer
miniPoints/miniPoint2: MeshRenderer
miniPoints/miniPoint3: MeshRenderer
miniPoints/miniPoint4: MeshRenderer
miniPoints/miniPoint5: MeshRenderer

sky: MeshRenderer
  sharedMaterial = skyMaterial

# The race HUD and its pop-ups' parent, the in-race hints, the fake loading screen.
UIRoot: UIRoot, DalneroClass_ControlInPlaygameMenu
UIRoot/PlayMenu: DalneroClass_PlayMenu
UIRoot/PlayMenu/lbRank: UILabel
UIRoot/PlayMenu/lbLaps: UILabel
UIRoot/PlayMenu/lbTimeLeft: UILabel
UIRoot/PlayMenu/lbStartTime: UILabel
UIRoot/PlayMenu/lbOutFlag: UILabel
UIRoot/PlayMenu/blackScreen: UISprite
UIRoot/PlayMenu/btLeft: UIButton
UIRoot/PlayMenu/btLeft/label: UILabel
  text = LEFT
UIRoot/PlayMenu/btRight: UIButton
UIRoot/PlayMenu/btRight/label: UILabel
  text = RIGHT
UIRoot/PlayMenu/btReduceSpeed: UIButton
UIRoot/PlayMenu/btReduceSpeed/label: UILabel
  text = BRAKE
UIRoot/PlayMenu/btAddSpeed: UIButton
UIRoot/PlayMenu/btAddSpeed/label: UILabel
  text = GAS
UIRoot/Turtorial: DalneroClass_TurtorialController
UIRoot/Turtorial/background: UISprite
  active = false
UIRoot/Turtorial/ojHighLight: UISprite, Animation
  active = false
UIRoot/Turtorial/txtTouchToContinue: UILabel
  text = Touch to continue
  active = false
UIRoot/FakeLoading: DalneroClass_FakeLoadingMenu
  AllTrackTextures = [agt, mountain, indiana, br01, italy, br02, holland, japan, malaysia]
UIRoot/FakeLoading/currentTrack: UITexture
UIRoot/FakeLoading/description: UILabel
UIRoot/FakeLoading/circleSprite: UISprite
UIRoot/FakeLoading/progressTXT: UILabel

BikerShowMenu: DalneroClass_BikerShowMenu
PlayAnim_PauseTime: DalneroClass_PlayAnim_PauseTime
GravityManager: DalneroClass_GravityManager
BrakeStria: DalneroClass_BrakeStria
  markMaterial = brakeMark
VersionManager: DalneroClass_VersionManager
  AllTexRole_ = [riderSuit0, riderSuit1, riderSuit2, riderSuit3, riderSuit4]
  AllTexMoto = [moto1, moto2, moto3, moto4, moto5, moto6, moto7, moto8, moto9, moto10]
AudioManager: DalneroClass_AudioManager
";
}
