// Stand-in for the NGUI widgets that StoreMenu uses: a button that is enabled or not, and a label's
// text. They draw nothing; the start (example/) prints them.
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class UILabel : MonoBehaviour { public string text; }
