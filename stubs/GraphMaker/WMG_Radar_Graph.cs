// Stands in for Graph Maker's radar graph: the game holds one but calls nothing on it.
using UnityEngine;

public class WMG_Radar_Graph : MonoBehaviour { }
