/*
 * Stores an unsigned id on a GameObject, used by UIExtensions' index helpers.
 */
using System;
using UnityEngine;

namespace game
{
    public class IdRef : MonoBehaviour
    {
        public UInt32 id;
    }
}
