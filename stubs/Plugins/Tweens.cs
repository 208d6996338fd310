// Stand-ins for the UI tween and map-marker plug-ins: components whose enabled the scripts switch.
using UnityEngine;

public class TweenPosition : MonoBehaviour { }

public class TweenRotation : MonoBehaviour { }

public class MapMarker : MonoBehaviour { }
