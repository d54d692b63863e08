/*
 * Pairs a UIAtlas with an integer count of references to it.
 */
using UnityEngine;

namespace game
{
public class UIAtlasRef
{
    public UIAtlas atlas;
    public int refs;
};
}
