using UnityEngine;

namespace Example
{
    /// <summary>
    /// Builds the Klotski scene: the 3x3 sliding board, its tile prefab and the swipe area.
    /// </summary>
    public static class KlotskiScene
    {
        public static void Build()
        {
            Ui.music = null;
            KlotskiMgr klotski = Ui.Add<KlotskiMgr>("KlotskiMgr", null);
            GameObject canvas = Ui.Make("Canvas", (Transform)null);
            GameObject prefabs = Ui.Make("Prefabs", (Transform)null, false);
            klotski.numObjRect = Ui.Make("Board", canvas).transform;
            Ui.Image("SwipeArea", canvas).gameObject.AddComponent<FingerJudgeRect>();
            NumObj numObj = Ui.Image("NumObj", prefabs).gameObject.AddComponent<NumObj>();
            numObj.img = numObj.GetComponent<UnityEngine.UI.Image>();
            klotski.numObjPrefab = numObj.gameObject;
        }
    }
}
