using UnityEngine;




/// <summary>
/// Explicit values keep stored format numbers fixed.
/// </summary>
public enum IMGFormat
{
  Tga=0,
  Jpg=1,
};


// Axis enum

public enum MegaAxis
{
  X=0,
  Y,
  Z,
};


	/// <summary>
	/// Unity serializes enum fields by their integer value, so inserting or reordering members in
	/// any of these enums changes what saved data maps to.
	/// </summary>
	public enum MegaEaseType
	{
		bounce,
		InSine,
		InOutSine,
		InOutExpo,
		InOutCirc,
		InQuad,
		OutQuad,
		InOutQuad,
		InOutCubic,
		InOutQuart,
		InQuint,
		OutQuint,
		InOutQuint,
		InBack,
		OutBack,
		InOutBack,
		spring,
		Clerp,
		Lerp,
		Nice,
	}

  public enum MegaFollowMode
  {
    Alpha,
    Distance,
  };

public enum MegaFrameMethod
{
    Old,
    New,
};

public enum MegaHandleType
{
  Position,
  Free,
};

/// <summary>
/// Selects which rings of the hose get smoothed.
/// </summary>
public enum MegaHoseSmooth
{
  SMOOTHALL,              /* All rings */
  SMOOTHNONE,             /* No rings */
  SMOOTHSIDES,        /* Just begin and end */
  SMOOTHSEGS,             /* Every base->divisions */
};

public enum MegaHoseType
{
  Round,
  Rectangle,
  DSection
};

///////////////////////////////
// Loft
/// <summary>
/// Marked serializable so it can be stored on Unity components.
/// </summary>
[System.Serializable]
public enum MegaLoftColMode
{
  Loft,
  Path,
};

public enum MegaLoftEaseType
{
  Sine,
  Expo,
  Circ,
  Quad,
  Cubic,
  Quart,
  Quint,
  Back,
  Square ,
  Lerp,
};

public enum MegaLoftRuleType
{
  Start,
  End,
  Filler,
  Regular,
  Placed
};

/// <summary>
/// Members take implicit values 0 to 12 in the order listed.
/// </summary>
public enum MegaLoftType
{
  Simple,
  Complex,
  Clone,
  CloneRules,
  CloneSimple,
  CloneSpline,
  CloneSplineRules,
  CloneSplineSimple,
  Scatter,
  ScatterSimple,
  ScatterSpline, 
  MultiMaterial,
  MultiMaterialComplex,
};


// Make relative to original transform or local shape object
public enum MegaLoftUVOrigin
{
  SplineStart,
  LoftStart,
};

public enum MegaPlanarMode
{
  Normal,
  Local,
  World,
};

/// <summary>
/// Behaviour when a value goes past the end of its range.
/// </summary>
public enum MegaRepeatMode
{
  Loop,		
  Clamp,
  PingPong,
  None,
};

public enum MegaRopeSolverType
{
  Euler,
  Verlet,
};

public enum MegaRopeType
{
  Rope,
  Chain,
  Hose,
  Object,
}

	public enum MegaShapeEase
	{
		Linear,
		Sine,
	};

public enum MegaWalkMode
{
  Alpha,
  Distance,
};

// Type of mesh to generate
public enum MeshShapeType
{
  Fill,         /* Planar flat polygon */
  Tube,         /* Tube like extrusion */
  Box,                /* Attempt to loft box style objects using least number of uvs */
  Ribbon,     /* Ribbon with no self intersection */
};

// Notification permission state.
public enum OSNotificationPermission {
   NotDetermined, // Until the user is prompted to accept or deny notifications, they are in the
                  // state where both notifcations and badges are set to allowed by default.
   Authorized, // OneSignal's prompting methods were interacted with by tapping "Allowed", or the
               // user has allowed from system-level prompts after denying from our soft-prompt.
   Denied      // After the user either taps "Don't Allow" or declines from system preferences.
}

	// Type of transition effect
	public enum TransitionType
	{
		Move,
		Fade
	}
