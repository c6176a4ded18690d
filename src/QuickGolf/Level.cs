/*
 * Wraps one level prefab and reads the parts that other code queries. The constructor finds the
 * left-top and right-top field meshes under the field-part holder and keeps their vertices. It
 * then scans the level's descendants by name for bottom and top markers. For ForPlay levels it
 * also finds the ball position, coin and flag collider. Positioning and activation calls pass
 * straight through to the level's root Transform.
 */
using UnityEngine;

namespace QuickGolf
{
    public class Level
    {
        private Transform top;
        private Transform buttom;

        private Transform ballPos;

        public Level(Transform level, LevelTypes lvlType)
        {
            Type = lvlType;
            var fields = level.FindChild(Constants._fieldPartHolder);
            if (fields == null) Debug.LogError("'FieldPartsHolder' isn't exist in level: " + level.name);
            // Tools.FindEdgeMeshs picks, from these MeshFilters, the pieces for the Sides value
            // given, once for LeftTop and once for RightTop.
            var fieldsMeshes = fields.GetComponentsInChildren<MeshFilter>();

            FieldL = Tools.FindEdgeMeshs(fieldsMeshes, Sides.LeftTop);
            var meshL = FieldL.GetComponent<MeshFilter>().sharedMesh;
            if (meshL == null) Debug.LogError("meshL error: " + level.name);
            MeshLVertices = meshL.vertices;

            FieldR = Tools.FindEdgeMeshs(fieldsMeshes, Sides.RightTop);
            var meshR = FieldR.GetComponent<MeshFilter>().sharedMesh;
            if (meshR == null) Debug.LogError("meshR error: " + level.name);
            MeshRVertices = meshR.vertices;

            LevelTrans = level;

            // The level counts as going up when the right field's pivot is higher than the left
            // one's. For example, y values of 2 on the right and 1 on the left give true.
            IsLevelUp = FieldR.position.y > FieldL.position.y;

            // Without an argument, GetComponentsInChildren skips inactive objects and includes the
            // root. When two objects share a prefix, the last one in the list wins.
            var allTrans = level.GetComponentsInChildren<Transform>();
            for (int i = 0; i < allTrans.Length; i++)
            {
                if (allTrans[i].name.StartsWith("ButtomObj")) buttom = allTrans[i];
                else if (allTrans[i].name.StartsWith("TopObj")) top = allTrans[i];

                // Only ForPlay levels look for BallPos, Coin and Flag. On a BetweenLevels level,
                // ballPos stays null and BallPos cannot be read.
                if (Type == LevelTypes.ForPlay)
                {
                    if (allTrans[i].name.StartsWith("BallPos")) ballPos = allTrans[i];
                    else if (allTrans[i].name.StartsWith("Coin")) CoinObj = new Coin(allTrans[i]);
                    else if (allTrans[i].name == "Flag")
                    {
                        var component = allTrans[i].GetComponent<BoxCollider2D>();
                        if (component != null) Flag = component;
                    }
                }
            }

            if (buttom == null) Debug.LogError("Buttom isn't exist in level: " + Name);
            if (top == null) Debug.LogError("Top isn't exist in level: " + Name);
        }

        public Transform LevelTrans { get; private set; }
        public BoxCollider2D Flag { get; private set; }
        public bool IsLevelUp { get; private set; }
        public float ButtomY => buttom.position.y;
        public float TopY => top.position.y;
        public Vector3 BallPos => ballPos.position; 
        public LevelTypes Type { get; private set; }
        public bool IsActive => LevelTrans.gameObject.activeInHierarchy;
        public Vector3 GetPos => LevelTrans.position;
        public Coin CoinObj { get; private set; }

        public Transform FieldL { get; private set; }
        public Vector3[] MeshLVertices { get; private set; }

        public string Name => LevelTrans.name;

        public Transform FieldR { get; private set; }
        public Vector3[] MeshRVertices { get; private set; }
        /// <summary>
        /// The coin text is rewritten from Value on every call, both when activating and when
        /// deactivating.
        /// </summary>
        public void SetActive(bool value)
        {
            LevelTrans.gameObject.SetActive(value);
            if (CoinObj != null)
            {
                CoinObj.TextM.text = CoinObj.Value.ToString();
            }
        }
        public void SetPos2D(Vector3 pos) { LevelTrans.SetPos2D(pos); }
        public void SetPos2D(float xPos, float yPos) { LevelTrans.SetPos2D(xPos, yPos); }
        public void SetPos3D(Vector3 pos) { LevelTrans.position = pos; }

        public class Coin
        {
            public Coin(Transform coinTrans)
            {
                CoinTrans = coinTrans;
                // The coin's TextMesh must sit on its first child.
                TextM = coinTrans.GetChild(0).GetComponent<TextMesh>();
                if (TextM == null) Debug.LogError("Text mesh of coin in level is null");
            }

            public Transform CoinTrans { get; private set; }
            public TextMesh TextM { get; private set; }
            /// <summary>
            /// Setting Value directly does not touch the text; SetValue does both. Level.SetActive
            /// copies Value into the text later.
            /// </summary>
            public int Value { get; set; }
            public void SetValue(int value)
            {
                TextM.text = "" + value;
                Value = value;
            }
            public void SetActive(bool value) { CoinTrans.gameObject.SetActive(value); }
        }

        public enum LevelTypes
        {
            ForPlay,
            BetweenLevels
        }
    }
}
