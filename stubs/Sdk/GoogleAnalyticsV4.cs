// Stand-in for the Google Analytics plug-in's component: the type only, which the scripts declare and
// never call.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour { }
