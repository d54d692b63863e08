/*
 * Return a copy of a Vector3 with one component replaced, leaving the input struct unchanged; for
 * example, X((1,2,3), 5) gives (5,2,3).
 */
using UnityEngine;

namespace game
{
    public static class VecSet
    {
        public static Vector3 X(Vector3 vec, float val) {
            Vector3 ret = vec;
            ret.x = val;
            return ret;
        }

        public static Vector3 Y(Vector3 vec, float val) {
            Vector3 ret = vec;
            ret.y = val;
            return ret;
        }

        public static Vector3 Z(Vector3 vec, float val) {
            Vector3 ret = vec;
            ret.z = val;
            return ret;
        }
    }
}
