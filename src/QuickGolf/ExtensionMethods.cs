/*
 * Extension helpers for Unity objects. Setters change one position, rotation, scale or alpha
 * component and keep the rest. Rich-text wrappers style debug log strings, and FindDeepChild
 * searches a hierarchy by name.
 */
using UnityEngine;

namespace QuickGolf
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Color is a struct, so it is read, changed and assigned back as a whole.
        /// </summary>
        public static void ColorSetAlpha(this SpriteRenderer spriteRen, float alpha)
        {
            Color colorCurr = spriteRen.color;
            spriteRen.color = new Color(colorCurr.r, colorCurr.g, colorCurr.b, alpha);
        }

        /// <summary>
        /// Only x and y are taken from pos, and the transform keeps its current world z.
        /// </summary>
        public static void SetPos2D(this Transform trans, Vector3 pos)
        {
            trans.position = new Vector3(pos.x, pos.y, trans.position.z);
        }

        public static void SetPos2D(this Transform trans, float xPos, float yPos)
        {
            trans.position = new Vector3(xPos, yPos, trans.position.z);
        }

        public static void SetPosX(this Transform trans, float xPos)
        {
            trans.position = new Vector3(xPos, trans.position.y, trans.position.z);
        }

        public static void SetPosY(this Transform trans, float yPos)
        {
            trans.position = new Vector3(trans.position.x, yPos, trans.position.z);
        }

        public static void SetAngleZ(this Transform trans, float angle)
        {
            // Sets world Euler angles. SetLocalAngleZ does the same relative to the parent.
            trans.eulerAngles = new Vector3(trans.eulerAngles.x, trans.eulerAngles.y, angle);
        }

        /// <summary>
        /// Sets x and y and keeps z: value 2 on a scale of (1,1,5) gives (2,2,5).
        /// </summary>
        public static void SetScaleOneValue(this Transform trans, float value)
        {
            trans.localScale = new Vector3(value, value, trans.localScale.z);
        }

        public static void SetLocalAngleZ(this Transform trans, float angle)
        {
            trans.localEulerAngles = new Vector3(trans.localEulerAngles.x, trans.localEulerAngles.y, angle);
        }

        #region debug methods

        public static string StrColored(this string message, DebugColors color)
        {
            // The enum member's name becomes the color value, giving <color=Name>message</color>.
            return string.Format("<color={0}>{1}</color>", color.ToString(), message);
        }

        public static string StrSized(this string message, int size)
        {
            return string.Format("<size={0}>{1}</size>", size, message);
        }

        public static string StrBold(this string message)
        {
            return string.Format("<b>{0}</b>", message);
        }

        public static string StrItalics(this string message)
        {
            return string.Format("<i>{0}</i>", message);
        }

        #endregion
        
        /// <summary>
        /// Checks this transform's direct children first, then recurses into each child in order.
        /// It returns the first match found, or null when the whole subtree has none.
        /// </summary>
        public static Transform FindDeepChild(this Transform aParent, string aName)
        {
            var result = aParent.Find(aName);
            if (result != null)
                return result;
            foreach(Transform child in aParent)
            {
                result = child.FindDeepChild(aName);
                if (result != null)
                    return result;
            }
            return null;
        }
    }
}
