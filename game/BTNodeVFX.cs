/*
 * Leaves that manage visual effects. ShowVFX builds one effect in init and sets its parent, layer,
 * pose, scale, tweening, lifetime and animator before calling Init. It keeps a weak handle and,
 * unless detached, runs until the effect ends and removes it in deinit. The other nodes look
 * effects up by numeric tag on every tick, so they also reach effects started elsewhere; they
 * move, restyle, read, test or remove them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game
{
public class Node_Script_ShowVFX: ScriptNode<Script_ShowVFX>
{
  WeakRef<VFX> wvfx = new WeakRef<VFX>();

  public Node_Script_ShowVFX()
  {}
  
  public override void init(Object agent)
  {
    Transform tfm = agent.AsComponent<Transform>();
    var vfx = VFX.Create(conf.prefab);

    if (conf.keep_rotation == 1)
    {
      vfx.gameObject.AddComponent<KeepRotation>();
    }

    bool is_hud = false;
    // BoneOnFrontUI and BoneGlobalUI anchor to a named object under the UI top layer or UI root.
    // If that object is missing, the method returns before Init and before the handle is set, so
    // execute finds no effect and succeeds.
    if (conf.pos.type == EnumPositionType.BoneOnFrontUI || conf.pos.type == EnumPositionType.BoneGlobalUI)
    {
      is_hud = true;
      GameObject tgt = null;
      if (conf.pos.type == EnumPositionType.BoneOnFrontUI)
      {
        tgt = UI.top_layer.gameObject.FindChild(conf.pos.sval);
      }
      else if (conf.pos.type == EnumPositionType.BoneGlobalUI)
      {
        tgt = UI.root.gameObject.FindChild(conf.pos.sval);
      }
      if (tgt == null)
      {
        return;
      }

      // The local position is saved before reparenting to the top layer and restored after it,
      // then the whole effect is moved to the UIGame layer.
      var pos = vfx.gameObject.transform.localPosition;
      UI.ChangeParent(vfx.gameObject, UI.top_layer);
      vfx.gameObject.transform.localPosition = pos;
      UI.PushForward(vfx.gameObject);
      vfx.gameObject.SetLayerRecursively(LayerMask.NameToLayer("UIGame"));

      // hack: sorting order forced to 0
      if (conf.hud_widget_offset != 0)
      {
        if (vfx.gameObject.renderer != null)
        {
          vfx.gameObject.renderer.sortingOrder = 0;
        }
        // The offset is relative to the first UIWidget found under the anchor.
        vfx.SetHudWidgetOffset(tgt.GetComponentInChildren<UIWidget>(), conf.hud_widget_offset);
      }
    }

    if ((conf.pos.type == EnumPositionType.ViewportB) && (vfx.gameObject.renderer != null))
    {
      vfx.gameObject.renderer.sortingOrder = 0;
      vfx.SetHudWidgetOffset(null, 0);
    }

    vfx.Transform(delegate(Transform dst) {
      PosUtils.Apply(conf.pos, tfm, ref dst);

      RotationUtils.Apply(conf.rot, tfm, ref dst);

      var new_scale = dst.localScale;
      var curr_scale = dst.localScale;
      var align_scale = new Vector3(conf.scale.x, conf.scale.y, conf.scale.z);

      // A multiplier other than 1 scales the current scale uniformly, so (1,1,1) times 2 gives
      // (2,2,2). Otherwise conf.scale is multiplied in component-wise, but only if it differs from
      // the current scale, so a conf.scale equal to the current scale leaves it unchanged.
      if (conf.scale_multiply != 1.0f)
      {
        new_scale = curr_scale * conf.scale_multiply;
      }
      else if (Vector3.Distance(curr_scale, align_scale) > 0.0f)
      {
        new_scale = Vector3.Scale(curr_scale, align_scale);
      }

      if (Vector3.Distance(curr_scale, new_scale) > 0.0f)
      {
        dst.localScale = new_scale;
      }
    });

    var tweener = vfx.GetComponent<UITweener>();
    if (tweener != null)
    {
      // Sampling at 0 puts a tweener into its start state before the first frame.
      tweener.Sample(0.0f, false);
    }

    if (!is_hud && (conf.pos.type != EnumPositionType.ViewportB))
    {
      vfx.CheckIso();
    }
    vfx.billboard = (conf.billboard == 1);
    vfx.ttl = conf.ttl;
    vfx.emit_ttl = conf.emit_ttl;
    vfx.manual = (conf.manual == 1);
    // A tag of 0 leaves the effect's own tag; the tag is what the other nodes use to find the
    // effect.
    if (conf.tag != 0)
    {
      vfx.ntag = (int)conf.tag;
    }
    if (conf.anim_param.Length > 0)
    {
      vfx.anim.SetFloat(conf.anim_param, conf.anim_value);
    }
    if (conf.anim_layer.Length > 0)
    {
      int idx = vfx.anim.GetLayerIdx(conf.anim_layer);
      vfx.anim.SetLayerWeight(idx, conf.anim_layer_weight);
    }
    
    vfx.Init();

    wvfx.ptr = vfx;
  }

  override public void deinit(Object agent)
  {
    // Detached effects are not removed here and outlive the node.
    if (conf.detached == 0)
    {
      var vfx = wvfx.ptr;
      if (vfx != null)
      {
        VFX.Remove(wvfx.ptr);
      }
    }
  }

  override public BHS execute(Object agent)
  {
    if (conf.detached == 0) // implicitly kludge attachment
    {
      var vfx = wvfx.ptr;
      // Attached effects keep the node running until they are gone or done; detached ones succeed
      // at once.
      return (vfx == null || vfx.IsDone())? BHS.SUCCESS: BHS.RUNNING;
    }
    return BHS.SUCCESS;
  }
  
  public override string inspect(Object agent)
  {
    var vfx = wvfx.ptr;
    if (vfx != null)
    {
      return conf.prefab + 
      "(ttl:" + vfx.ttl +
      ", scale mult:"+ conf.scale_multiply + 
      ", scale:(" + conf.scale.x + "," + conf.scale.y + "," + conf.scale.z + 
      ")";
    }
    return conf.prefab;
  }
}

public class Node_Script_UpdateVFX: ScriptNode<Script_UpdateVFX>
{
  public Node_Script_UpdateVFX()
  {}

  override public BHS execute(Object agent)
  {
    // A missing effect counts as success, so the update is simply skipped.
    VFX vfx = VFX.FindByTag((int)conf.tag);
    if (vfx == null)
    {
      return BHS.SUCCESS;
    }
    Transform tfm = agent.AsComponent<Transform>();
    Transform child = (conf.child.Length != 0)? vfx.transform.GetChild(conf.child): vfx.transform;
    // The position from before the new one is applied is kept for smoothing.
    Vector3 pos_sm0 = child.position;
    Vector3 pos_lao = Vector3.zero;
    PosUtils.Apply(conf.pos, tfm, ref child);

    if (conf.emission_rate != -1)
    {
      var ps = child.GetComponent<ParticleSystem>();
      if (ps != null)
      {
        ps.emissionRate = conf.emission_rate;
      }
    }

    if (conf.look_at_pos.type != EnumPositionType.NotSet)
    {
      PosUtils.Apply(conf.look_at_pos, tfm, ref pos_lao);
      Quaternion r = Quaternion.LookRotation(pos_lao - child.position);
      child.rotation = r;
    }
    
    // Velocity starts at zero on every tick and the smooth time is 0.1 s, so each tick moves one
    // damped step from the old position toward the new one instead of snapping.
    if (conf.pos_smooth_damp == 1)
    {
      Vector3 pos_sm1 = child.position;
      Vector3 pos_vel = Vector3.zero;
      child.position = Vector3.SmoothDamp(pos_sm0, pos_sm1, ref pos_vel, 0.1f);
    }

    if (conf.anim_trigger.Length > 0)
    {
      child.GetComponent<Animator>().SetTrigger(conf.anim_trigger);
    }
    
    // Here the base is (1,1,1), not the child's scale. A multiplier above 0.01 gives a uniform
    // scale, so 0.5 sets (0.5,0.5,0.5). Otherwise conf.scale is used unless it is (1,1,1), and a
    // result of (1,1,1) leaves localScale untouched.
    Vector3 new_scale = Vector3.one;
    Vector3 curr_scale = Vector3.one;
    Vector3 align_scale = new Vector3(conf.scale.x, conf.scale.y, conf.scale.z);

    // An alpha of -1 leaves the effect as it is. Any other value goes to sprite colors, the _Alpha
    // property and the alpha of every _TintColor.
    if (conf.alpha != -1.0f)
    {
      child.ForeachComponentR<Renderer>(delegate(UnityEngine.Component c)
      {
        if (c is SpriteRenderer)
        {
          var sprite = c as SpriteRenderer;
          sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, conf.alpha);
        }
      });
      child.gameObject.MatSetProperty("_Alpha", conf.alpha);
      child.gameObject.ForeachMaterialWithProperty("_TintColor", delegate(Material m)
      {
        Color tintcol = m.GetColor("_TintColor");
        m.SetColor("_TintColor", new Color(tintcol.r, tintcol.g, tintcol.b, conf.alpha));
      });
    }
    if (conf.scale_multiply > 0.01f)
    {
      new_scale = curr_scale * conf.scale_multiply;
    }
    else if (Vector3.Distance(curr_scale, align_scale) > 0.0f)
    {
      new_scale = Vector3.Scale(curr_scale, align_scale);
    }

    if (Vector3.Distance(curr_scale, new_scale) > 0.0f)
    {
      child.localScale = new_scale;
    }
    // An enable value of -1 leaves the active state alone.
    if (conf.enable != -1)
    {
      child.gameObject.SetActive(conf.enable.Yes());
    }
    
    return BHS.SUCCESS;
  }

}

public class Node_Script_VFXProgress2Var: ScriptNode<Script_VFXProgress2Var>
{
  float prev_value;
  
  public Node_Script_VFXProgress2Var()
  {
  }
  
  override public void init(Object agent)
  {
    VFX vfx = VFX.FindByTag((int)conf.tag);
    prev_value = 0.0f;
    // With no effect found, the baseline is 0.
    if (vfx != null)
    {
      prev_value = vfx.GetProgress();
    }
  }

  override public BHS execute(Object agent)
  {
    VFX vfx = VFX.FindByTag((int)conf.tag);
    // Unlike UpdateVFX, a missing effect fails here, which stops the copy.
    if (vfx == null)
    {
      return BHS.FAILURE;
    }

    float value = vfx.GetProgress();
    // Uses the same max and min modes as Node_Script_AnimParam2Var, applied to the effect's
    // progress.
    if (conf.mode == 1) // max
    {
      value = ((value > prev_value)? value: prev_value);
    }
    else if (conf.mode == -1) // min
    {           
      value = ((value < prev_value)? value: prev_value);
    }
    
    agent.AsComponent<Memory>().Set(conf.var, value);
    prev_value = value;
    return BHS.RUNNING;
  }
}

public class Node_Script_IsVFX: ScriptNode<Script_IsVFX>
{
  public Node_Script_IsVFX()
  {}
  
  override public BHS execute(Object agent)
  {
    VFX vfx = VFX.FindByTag((int)conf.tag);
    return vfx != null? BHS.SUCCESS: BHS.FAILURE;
  }
}

public class Node_Script_GetVFXPos: ScriptNode<Script_GetVFXPos>
{
  public Node_Script_GetVFXPos()
  {}
  
  override public BHS execute(Object agent)
  {
    VFX vfx = VFX.FindByTag((int)conf.tag);
    if (vfx == null)
    {
      return BHS.FAILURE;
    }
    Transform t = vfx.transform;
    if (conf.child.Length > 0)
    {
      t = t.GetChild(conf.child);
    }

    agent.AsComponent<Memory>().Set(conf.var, t.position);
    return BHS.SUCCESS;
  }
}

public class Node_Script_KillVFX: ScriptNode<Script_KillVFX>
{
  public Node_Script_KillVFX()
  {}
  
  override public BHS execute(Object agent)
  {
    VFX.RemoveByTag((int)conf.tag);
    return BHS.SUCCESS;
  }
}

}
