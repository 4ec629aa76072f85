/*
 * Replays a server-recorded PVP fight as a status-driven state machine run from Update.
 * LoadRespawnInfo spawns the attacking heroes and then the defending heroes into AtkActors,
 * DefActors and the uid map Actors, then runs OnLoadRespawnOK. ChangeStateToGame then sets status
 * 2 and opens the playback gate. In status 2, each frame advances a replay clock and applies every
 * due mFightInfo entry, starting at tempSlot, to the actor whose uid it names. After all entries
 * are consumed and a short delay passes, the local player's side is checked for survivors, giving
 * status 3 (success panel) or 4 (failure panel); running out of combat time leads to status 5 and
 * the failure panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVPScene : BaseScene
{
	/// <summary>
	/// Defending heroes plus summons whose u_side is not 1; checked for survivors when the local
	/// player defends.
	/// </summary>
	public List<RemoteActorController> DefActors = new List<RemoteActorController>();

	/// <summary>
	/// Attacking heroes plus u_side 1 summons; checked for survivors when the local player attacks.
	/// </summary>
	public List<RemoteActorController> AtkActors = new List<RemoteActorController>();

	/// <summary>
	/// Hero uid to actor for every spawned hero and summon; Dictionary.Add throws on a repeated
	/// uid, so every uid across both teams and all summons must be distinct.
	/// </summary>
	public Dictionary<ulong, RemoteActorController> Actors = new Dictionary<ulong, RemoteActorController>();

	private List<CMD_PVPServer.msgFightInfo> mFightInfo;

	/// <summary>
	/// Reused buffer of big-skill targets; an entry is null when its uid has no actor.
	/// </summary>
	public List<IActorController> targets = new List<IActorController>();

	/// <summary>
	/// Delay in seconds between consuming the last entry and deciding the result; Init does not
	/// reset it.
	/// </summary>
	private float mEndFightTimer = 1.5f;

	/// <summary>
	/// Replay clock in seconds, compared with each entry's u_time in milliseconds; it advances only
	/// while enablePVPUpdate is true.
	/// </summary>
	private float pvpTimer;

	/// <summary>
	/// Only ever counted up, so after the first second of status 2 this check never blocks again.
	/// </summary>
	private float pvpUpdateTimer;

	public bool enablePVPUpdate;

	/// <summary>
	/// Index of the next unconsumed entry in mFightInfo.
	/// </summary>
	private int tempSlot;

	public PVPScene(ActorManager actorManager)
		: base(actorManager)
	{
	}

	public override void Init()
	{
		Globals.Instance.ActorMgr.SetCombatBG("PVPCombat");
		// Status 1 holds the scene idle until ChangeStateToGame starts playback.
		status = 1;
		maxCombatTimer = 120f;
		combatTimer = maxCombatTimer;
		stopTimer = false;
		mFightInfo = LocalPlayer.mInstance.mPVPSubSystem.mFightInfo;
		pvpTimer = 0.0f;
		tempSlot = 0;
		pvpUpdateTimer = 0.0f;
	}

	public override void Update(float elapse)
	{
		switch (status)
		{
		case 2:
			// Once stopTimer is set or combat time is used up, status 2 does nothing; this also
			// leaves the scene idle after case 4 switches back to it.
			if (stopTimer || !(combatTimer > 0.0f))
			{
				break;
			}
			combatTimer -= elapse;
			// Timeout schedules the failure panel 3 seconds later in case 5, but the rest of this
			// frame's playback still runs.
			if (combatTimer <= 0.0f)
			{
				actorMgr.LockAllActorAI();
				status = 5;
				timer = 3f;
			}
			// Playback starts only after more than one second here; at 0.02 s per frame that is
			// about the 51st frame.
			pvpUpdateTimer += elapse;
			if (pvpUpdateTimer <= 1f)
			{
				break;
			}
			if (!enablePVPUpdate)
			{
				break;
			}
			pvpTimer += elapse;
			// Entries must be sorted by u_time, since the loop stops at the first one still in the
			// future. Example: with pvpTimer at 2.5 s, entries at 2000 and 2500 ms are applied and
			// one at 2600 ms waits.
			for (int i = tempSlot; i < mFightInfo.Count; i++)
			{
				if (!((float)mFightInfo[i].u_time <= pvpTimer * 1000f))
				{
					break;
				}
				// The entry is counted as consumed before it is handled, so a continue further
				// down still moves past it.
				tempSlot = i + 1;
				RemoteActorController actor;
				// An entry whose uid has no actor is still consumed but changes nothing, and its
				// summons are skipped.
				Actors.TryGetValue(mFightInfo[i].u_herouid, out actor);
				if (actor != null)
				{
					actor.CurEnergy = mFightInfo[i].i_energy;
					if (mFightInfo[i].u_skillid != 0)
					{
						cylemex.SKILL_INFO skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_skillid);
						// Big skills (type 1 or 7) stop the replay clock until enablePVPUpdate is
						// set true again. The loop does not recheck the flag, so other entries due
						// this frame are still applied.
						if (skillInfo.skl_type == 1 || skillInfo.skl_type == 7)
						{
							enablePVPUpdate = false;
							// While another big skill plays, this entry stays unconsumed and the
							// clock is rolled back by this frame's step, so it is retried later
							// with unchanged timing.
							if (Globals.Instance.ActorMgr.PlayingBigSkillID != 0)
							{
								tempSlot = i;
								i--;
								pvpTimer -= elapse;
								return;
							}
							targets.Clear();
							for (int j = 0; j < mFightInfo[i].u_skilltarget.Count; j++)
							{
								RemoteActorController target;
								Actors.TryGetValue(mFightInfo[i].u_skilltarget[j], out target);
								targets.Add(target);
							}
							// A skill without a cast action resumes playback at once. Otherwise
							// the skill and caster are recorded as the playing big skill, and the
							// other actors are paused.
							if (skillInfo.cast_act == "0" || string.IsNullOrEmpty(skillInfo.cast_act))
							{
								enablePVPUpdate = true;
							}
							else
							{
								Globals.Instance.ActorMgr.PlayingBigSkillID = skillInfo.ID;
								Globals.Instance.ActorMgr.PlayingBigSkillHeroID = (uint)actor.RemotePetData.heroData.u_herouid;
								Globals.Instance.ActorMgr.PauseOtherActor(actor, targets, true);
							}
						}
						else if (skillInfo.skl_type == 3 && actor.Race == (uint)ERace.ERACE_mountain)
						{
							// With no target, the rest of this entry is skipped, including its
							// buffs, damage, heal and HP, although it already counts as consumed.
							if (mFightInfo[i].u_skilltarget.Count == 0)
							{
								Debug.LogError("u_skilltarget count is 0");
								continue;
							}
							RemoteActorController raceTarget;
							Actors.TryGetValue(mFightInfo[i].u_skilltarget[0], out raceTarget);
							Singleton<ActionManager>.Instance.PlayCastAction(actor, actor.raceSkillData, raceTarget, raceTarget.transform.position);
						}
						else if (skillInfo.skl_type == 5 && actor.Race == (uint)ERace.ERACE_desertness)
						{
							actor.gameObject.SetActive(true);
						}
						// Every skill entry, big or not, also plays a level-1 cast once per listed
						// target.
						for (int k = 0; k < mFightInfo[i].u_skilltarget.Count; k++)
						{
							RemoteActorController skillTarget;
							Actors.TryGetValue(mFightInfo[i].u_skilltarget[k], out skillTarget);
							SkillData skill = new SkillData(mFightInfo[i].u_skillid, 1u);
							Singleton<ActionManager>.Instance.PlayCastAction(actor, skill, skillTarget, Vector3.zero);
						}
					}
					if (mFightInfo[i].u_sufferskillid != 0)
					{
						SkillData sufferSkill = new SkillData(mFightInfo[i].u_sufferskillid, 1u);
						// The actor is passed as both the receiver and the source of the buff.
						actor.HandleBuff(sufferSkill, actor);
						if (mFightInfo[i].u_suffereffectid != 0)
						{
							actor.HandleEffectBuff(sufferSkill, actor);
						}
					}
					// RequestShow gets 3 as its last argument when there is no suffer skill or it
					// is type 1, and 4 otherwise; the immunity text below uses the same choice.
					if (mFightInfo[i].u_ismiss == 1)
					{
						if (mFightInfo[i].u_sufferskillid != 0)
						{
							cylemex.SKILL_INFO missSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_sufferskillid);
							if (missSkillInfo.skl_type == 1)
							{
								Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Text, 0, "miss", 3);
							}
							else
							{
								Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Text, 0, "miss", 4);
							}
						}
						else
						{
							Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Text, 0, "miss", 3);
						}
					}
					if (actor.IsImmunity)
					{
						if (mFightInfo[i].u_sufferskillid != 0)
						{
							cylemex.SKILL_INFO immunitySkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_sufferskillid);
							if (immunitySkillInfo.skl_type == 1)
							{
								Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Text, 0, "Tmy", 3);
							}
							else
							{
								Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Text, 0, "Tmy", 4);
							}
						}
						else
						{
							Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Text, 0, "Tmy", 3);
						}
					}
					// Absorb takes precedence over every other damage style. Otherwise a type 1
					// suffer skill uses separate styles for hurt_times 1 and other counts, and any
					// other type uses the plain damage style, with crit variants of each.
					if (mFightInfo[i].i_damage != 0)
					{
						if (mFightInfo[i].u_iscrit == 1)
						{
							if (actor.IsAbsorb)
							{
								Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Absorb, mFightInfo[i].i_damage);
								// Only a crit on an absorbing actor calls CastHuDunBeAttack; the
								// non-crit absorb branch below does not.
								actor.CastHuDunBeAttack();
							}
							else
							{
								cylemex.SKILL_INFO critSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_sufferskillid);
								if (critSkillInfo.skl_type == 1)
								{
									if (critSkillInfo.hurt_times == 1)
									{
										Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_CriticalZhongJie, mFightInfo[i].i_damage);
									}
									else
									{
										Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_CriticalLianXu, mFightInfo[i].i_damage);
									}
								}
								else
								{
									Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_CriticalDamage, mFightInfo[i].i_damage);
								}
							}
						}
						else if (actor.IsAbsorb)
						{
							Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Absorb, mFightInfo[i].i_damage);
						}
						else
						{
							cylemex.SKILL_INFO hitSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_sufferskillid);
							if (hitSkillInfo.skl_type == 1)
							{
								if (hitSkillInfo.hurt_times == 1)
								{
									Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_ZhongJie, mFightInfo[i].i_damage);
								}
								else
								{
									Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_LianXu, mFightInfo[i].i_damage);
								}
							}
							else
							{
								Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Damage, mFightInfo[i].i_damage);
							}
						}
					}
					if (mFightInfo[i].i_cure != 0)
					{
						if (mFightInfo[i].u_iscrit == 1)
						{
							Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_CriticalHeal, mFightInfo[i].i_cure);
						}
						else
						{
							Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(actor, EShowType.EST_Heal, mFightInfo[i].i_cure);
						}
					}
					// A non-zero i_hplimit marks that HP values are present. HP of zero or less
					// calls CheckDead instead of updating the combat skill item.
					if (mFightInfo[i].i_hplimit != 0)
					{
						actor.CurHP = mFightInfo[i].i_lefthp;
						actor.MaxHP = mFightInfo[i].i_hplimit;
						if (actor.CurHP <= 0)
						{
							actor.CheckDead();
						}
						else if (actor.mCombatSkillItem != null)
						{
							actor.mCombatSkillItem.CutHP();
						}
					}
					if (mFightInfo[i].u_diseffect != 0)
					{
						actor.RemoveEffectBuff(mFightInfo[i].u_diseffect);
					}
					if (mFightInfo[i].u_disskill != 0)
					{
						actor.RemoveBuff(mFightInfo[i].u_disskill);
					}
				}
				// Summons need the acting actor, because their y and z come from its local
				// position while x comes from d_pos.
				if (mFightInfo[i].m_monster.Count == 0 || actor == null)
				{
					continue;
				}
				int count = mFightInfo[i].m_monster.Count;
				for (int l = 0; l < count; l++)
				{
					// u_side 1 joins the blue attacking side with identity rotation; any other
					// value joins the red defenders, yawed -180 degrees. Both use isDefenceTeam
					// false and slot -1.
					if (mFightInfo[i].m_monster[l].u_side == 1)
					{
						RemotePetDataEx monsterData = new RemotePetDataEx(mFightInfo[i].m_monster[l], true);
						RemoteActorController monsterActor = Globals.Instance.ActorMgr.CreateRemoteActor(isDefenceTeam: false, -1, new Vector3((float)mFightInfo[i].m_monster[l].d_pos, actor.transform.localPosition.y, actor.transform.localPosition.z), Quaternion.identity, IActorController.EFactionType.EBlue, monsterData);
						AtkActors.Add(monsterActor);
						Actors.Add(mFightInfo[i].m_monster[l].u_herouid, monsterActor);
						Globals.Instance.ActorMgr.Actors.Add(monsterActor);
					}
					else
					{
						RemotePetDataEx monsterData2 = new RemotePetDataEx(mFightInfo[i].m_monster[l], true);
						RemoteActorController monsterActor2 = Globals.Instance.ActorMgr.CreateRemoteActor(isDefenceTeam: false, -1, new Vector3((float)mFightInfo[i].m_monster[l].d_pos, actor.transform.localPosition.y, actor.transform.localPosition.z), Quaternion.Euler(new Vector3(0f, -180f, 0f)), IActorController.EFactionType.ERed, monsterData2);
						DefActors.Add(monsterActor2);
						Actors.Add(mFightInfo[i].m_monster[l].u_herouid, monsterActor2);
						Globals.Instance.ActorMgr.Actors.Add(monsterActor2);
					}
				}
			}
			// An empty mFightInfo satisfies this at once, so the fight ends 1.5 seconds after
			// playback starts.
			if (tempSlot != mFightInfo.Count)
			{
				break;
			}
			mEndFightTimer -= elapse;
			if (!(mEndFightTimer <= 0f))
			{
				break;
			}
			tempSlot = mFightInfo.Count;
			bool atkAlive = false;
			bool defAlive = false;
			// Clears head tips and all buffs on every actor before the result is chosen.
			for (int m = 0; m < Globals.Instance.ActorMgr.Actors.Count; m++)
			{
				IActorController iActorController = Globals.Instance.ActorMgr.Actors[m];
				if (iActorController != null)
				{
					iActorController.PlayerheadTip.headTip.SetActive(false);
					iActorController.RemoveAllBuff();
					iActorController.RemoveAllEffectBuff();
				}
			}
			// Only the local player's own side is checked. Any living actor gives status 3 after 2
			// seconds; none stops the combat timer and gives status 4 after 1 second.
			if (LocalPlayer.mInstance.mPVPSubSystem.isAttacker)
			{
				for (int n = 0; n < AtkActors.Count; n++)
				{
					if (!AtkActors[n].IsDead)
					{
						atkAlive = true;
					}
				}
				if (!atkAlive)
				{
					stopTimer = true;
					status = 4;
					timer = 1f;
				}
				else
				{
					status = 3;
					timer = 2f;
				}
			}
			else
			{
				for (int d = 0; d < DefActors.Count; d++)
				{
					if (!DefActors[d].IsDead)
					{
						defAlive = true;
					}
				}
				if (!defAlive)
				{
					stopTimer = true;
					status = 4;
					timer = 1f;
				}
				else
				{
					status = 3;
					timer = 2f;
				}
			}
			break;
		case 3:
			// Each ending case acts once, on the frame its timer crosses zero.
			if (timer > 0f)
			{
				timer -= elapse;
				if (timer <= 0f)
				{
					actorMgr.EndCombatClearPool();
					actorMgr.LockAllActorAI();
					GameUIManager.mInstance.ChangeSession<GUIPVPSuccessPanel>();
				}
			}
			break;
		case 4:
			if (timer > 0f)
			{
				timer -= elapse;
				if (timer <= 0f)
				{
					actorMgr.EndCombatClearPool();
					actorMgr.LockAllActorAI();
					GameUIManager.mInstance.ChangeSession<GUIWorldSceneFailure>();
					status = 2;
				}
			}
			break;
		case 5:
			if (timer > 0f)
			{
				timer -= elapse;
				if (timer <= 0f)
				{
					actorMgr.EndCombatClearPool();
					actorMgr.LockAllActorAI();
					// Unlike the end-of-fight path in status 2, this ending only hides head tips
					// and leaves buffs in place.
					for (int a = 0; a < Globals.Instance.ActorMgr.Actors.Count; a++)
					{
						IActorController iActorController2 = Globals.Instance.ActorMgr.Actors[a];
						if (iActorController2 != null)
						{
							iActorController2.PlayerheadTip.headTip.SetActive(false);
						}
					}
					GameUIManager.mInstance.ChangeSession<GUIWorldSceneFailure>();
				}
			}
			break;
		}
	}

	/// <summary>
	/// Spawns one actor every 0.1 seconds and reports progress 2 between the teams. A null attacker
	/// list stops the coroutine before the collections are cleared. A null defender list stops it
	/// after the attackers exist, so OnLoadRespawnOK never runs.
	/// </summary>
	public override IEnumerator LoadRespawnInfo()
	{
		List<CMD_PVPServer.msgFightHero> atkTeam = LocalPlayer.mInstance.mPVPSubSystem.mAtkHeroTeam;
		if (atkTeam == null)
		{
			yield break;
		}
		int atkCount = atkTeam.Count;
		this.Actors.Clear();
		this.DefActors.Clear();
		this.AtkActors.Clear();
		// Defenders are yawed -180 degrees, while attackers keep identity rotation.
		Quaternion TempQ = Quaternion.Euler(new Vector3(0f, -180f, 0f));
		for (int i = 0; i < atkCount; i++)
		{
			RemotePetDataEx tempEx = new RemotePetDataEx(atkTeam[i], isMonster: false);
			RemoteActorController temp = Globals.Instance.ActorMgr.CreateRemoteActor(isDefenceTeam: false, i, Globals.Instance.ActorMgr.HeroBornPosition[i], Quaternion.identity, IActorController.EFactionType.EBlue, tempEx);
			this.AtkActors.Add(temp);
			this.Actors.Add(atkTeam[i].u_herouid, temp);
			Globals.Instance.ActorMgr.Actors.Add(temp);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.1f);
		Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(2);
		List<CMD_PVPServer.msgFightHero> defTeam = LocalPlayer.mInstance.mPVPSubSystem.mDefHeroTeam;
		if (defTeam == null)
		{
			yield break;
		}
		int defCount = defTeam.Count;
		for (int d = 0; d < defCount; d++)
		{
			RemotePetDataEx tempEx2 = new RemotePetDataEx(defTeam[d], isMonster: false);
			RemoteActorController temp2 = Globals.Instance.ActorMgr.CreateRemoteActor(isDefenceTeam: true, d, Globals.Instance.ActorMgr.MonsterBornPosition[d], TempQ, IActorController.EFactionType.ERed, tempEx2);
			this.DefActors.Add(temp2);
			this.Actors.Add(defTeam[d].u_herouid, temp2);
			Globals.Instance.ActorMgr.Actors.Add(temp2);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.1f);
		yield return OnLoadRespawnOK();
	}

	public IEnumerator OnLoadRespawnOK()
	{
		// SetEffect must finish before race skills are added and progress 3 is reported.
		yield return actorMgr.SetEffect();
		actorMgr.AddRaceSkill();
		Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(3);
	}

	public override void ChangeStateToGame()
	{
		// Besides skills with no cast action, this is the only place in this file that sets
		// enablePVPUpdate to true.
		enablePVPUpdate = true;
		status = 2;
	}

	internal override void CheckStartCombat()
	{
	}
}
