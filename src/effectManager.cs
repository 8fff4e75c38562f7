/*
 * Spawns effect prefabs from effectList and destroys them when they finish. Pooled effects live in
 * the 20-slot nowEffect array. Each pooled Entry method first asks canEntry for a free slot and
 * quietly returns when all are full; AddEffect then stores the new instance in the first empty
 * slot. Update frees a slot once its animator has played through or its particle system has died.
 * Two named prefabs are judged by a child particle system instead. Emotes, the character tap
 * effect and the tutorial effect are each held outside the pool and replaced when a new one is
 * requested.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class effectManager : MonoBehaviour
{
    /// <summary>
    /// The indexes used below reach 24, so the list assigned in the inspector needs at least 25
    /// entries. effectMax itself is used as an index by EntrySatisfactionEffect.
    /// </summary>
    private const int effectMax = 11;
    public GameObject[] effectList = new GameObject[effectMax];
    public float time = 0.0f;
    public float generateTime = 1.0f;
    /// <summary>
    /// One emote per side: 0 is left and 1 is right.
    /// </summary>
    private GameObject[] nowEmote = new GameObject[2];
    private GameObject charTapEffect;
    private float charTapEffectTime = 2.0f;

    private const int nowEffectMax = 20;
    public GameObject[] nowEffect = new GameObject[nowEffectMax] ;
    private GameObject tutorialEffect;
    void Awake()
    {
        for( int i = 0; i < nowEffectMax; i++ )
        {
            nowEffect[i] = null;
        }
    }
    
	// Update is called once per frame
    void Update()
    {
        for (int i = 0; i < 2; i++)
        {
            if (nowEmote[i])
            {
                Animator anim = nowEmote[i].GetComponent<Animator>();
                if (anim)
                {
                    // A normalizedTime of 1 or more means the current state on layer 0 has played
                    // through at least once.
                    if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                    {
                        DestroyImmediate(nowEmote[i]);
                        nowEmote[i] = null;
                    }
                }
                else
                {
                    // An object with neither an Animator nor a ParticleSystem is never freed by
                    // this check.
                    ParticleSystem particle = nowEmote[i].GetComponent<ParticleSystem>();
                    if (particle)
                    {
                        if (!particle.IsAlive())
                        {
                            DestroyImmediate(nowEmote[i]);
                            nowEmote[i] = null;
                        }
                    }
                }
            }
        }
        // The tap effect lasts 2 seconds from its latest spawn.
        if (charTapEffect)
        {
            charTapEffectTime -= Time.deltaTime;
            if( charTapEffectTime < 0.0f)
            {
                DestroyImmediate(charTapEffect);
                charTapEffect = null;
            }
        }
        for (int i = 0; i < nowEffectMax; i++)
        {
            if (nowEffect[i] != null)
            {
                Animator anim = nowEffect[i].GetComponent<Animator>();
                if (anim)
                {
                    if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                    {
                        DestroyImmediate(nowEffect[i]);
                        nowEffect[i] = null;
                    }
                }
                else
                {
                    ParticleSystem particle = nowEffect[i].GetComponent<ParticleSystem>();
                    if (particle)
                    {
                        if (!particle.IsAlive())
                        {
                            DestroyImmediate(nowEffect[i]);
                            nowEffect[i] = null;
                        }
                    }
                }
                // This is checked again because the block above may have just destroyed the entry.
                // For these two clones, the named child's particle system decides when the effect
                // ends.
                if (nowEffect[i] != null)
                {
                    switch (nowEffect[i].name)
                    {
                        case "Effe_LifePoint(Clone)":
                            ParticleSystem particle = nowEffect[i].transform.Find("Effe_LifePoint_particle").GetComponent<ParticleSystem>();
                            if (particle)
                            {
                                if (!particle.IsAlive())
                                {
                                    DestroyImmediate(nowEffect[i]);
                                    nowEffect[i] = null;
                                }
                            }
                            break;
                        case "Effe_LevelUP_shop(Clone)":
                            particle = nowEffect[i].transform.Find("Effe_LevelUP_shop_particle").GetComponent<ParticleSystem>();
                            if (particle)
                            {
                                if (!particle.IsAlive())
                                {
                                    DestroyImmediate(nowEffect[i]);
                                    nowEffect[i] = null;
                                }
                            }
                            break;
                    }
                }

            }
        }
    }
    public void EntryEmotion(int index, int side)
    {
        //もしside側のエフェクトが生成されていたら削除する
        if (nowEmote[side])
        {
            DestroyImmediate(nowEmote[side]);
            nowEmote[side] = null;
        }

        //エフェクト生成元をキャンバスにする
        GameObject target = GameObject.Find("canvasEffect");
        if( side == 1 )
        {
            target = GameObject.Find("canvasEffectReverse");
        }
        //数字だけ特別
        if( index == 4 )
        {
            if (side == 0)
            {
                target = GameObject.Find("leftFace");
            }
            else
            {
                target = GameObject.Find("rightFace");
            }
        }

        //エフェクトを作成して移動(移動はもっとあとでよい)
        nowEmote[side] = Instantiate(effectList[index], Vector3.zero, Quaternion.identity);
        // Setting parent keeps the world position, which is the origin from Instantiate.
        nowEmote[side].transform.parent = target.transform;
        if (index == 4)
        {
            Vector3 position = new Vector3(136, 180, 0);
            if(side == 1)
            {
                position.x = 144;
            }
            nowEmote[side].transform.localPosition = position;
        }
    }

    public void EntryFullRecover()
    {
        if (!canEntry())
        {
            return;
        }

        //エフェクトを作成して移動(移動はもっとあとでよい)
        var effect = Instantiate(effectList[23]);
        var obj = GameObject.Find("canvasEffect");
        effect.transform.parent = obj.transform;

        AddEffect(effect);

        Animator anim = effect.GetComponent<Animator>();
        if (anim)
        {
            // Play is only called when the animator's current state is already Effe_FillStamina.
            if (effect.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Effe_FillStamina"))
            {
                anim.Play("Base Layer.Effe_FillStamina");
            }
        }
    }

	/// <summary>
	/// Returns true if any slot is empty. AddEffect fills the first empty slot, so a spawn right
	/// after a true result always gets stored.
	/// </summary>
	bool canEntry()
    {
        for (int i = 0; i < nowEffectMax; i++)
        {
            if (nowEffect[i] == null)
            {
                return true;
            }
        }

        return false;
	}

    private void AddEffect(GameObject effect)
    {
        for (int i = 0; i < nowEffectMax; i++)
        {
            if (nowEffect[i] == null)
            {
                nowEffect[i] = effect;
                return;
            }
        }
    }

    /// <summary>
    /// Doesn't use the pool; any existing tap effect is destroyed, and the 2-second timer restarts.
    /// </summary>
    public void EntryCharTapEffect(GameObject chara, float offsetY, float z)
    {
        if (charTapEffect)
        {
            DestroyImmediate(charTapEffect);
        }

        Vector3 generatePosition = chara.transform.position;
        generatePosition.y += offsetY;
        generatePosition.z = z;

        charTapEffect = Instantiate(effectList[7], generatePosition, Quaternion.identity);
        charTapEffectTime = 2.0f;
    }

    public void EntrySatisfactionEffect(GameObject chara, float offsetX, float offsetY, float z)
    {
        if (!canEntry())
        {
            return;
        }
        Vector3 generatePosition = chara.transform.position;
        generatePosition.x += offsetX;
        generatePosition.y += offsetY;
        generatePosition.z = z;

        // Uses effectMax, which is 11, as the prefab index.
        var effect = Instantiate(effectList[effectMax], generatePosition, Quaternion.identity);
        var obj = GameObject.Find("canvasEffect");
        effect.transform.parent = obj.transform;
        // After parenting, the position is set as a local one, so the character-based coordinates
        // are read in canvasEffect's space.
        effect.transform.localPosition = generatePosition;
        AddEffect(effect);
    }

    public void EntryAddFoodEffect(Vector3 pos)
    {
        if (!canEntry())
        {
            Debug.Log("エフェクトを追加できません");
            return;
        }
        // The depth is always -1500, whatever z the caller passes.
        pos.z = -1500;
        var effect = Instantiate(effectList[12], pos, Quaternion.identity);
        AddEffect(effect);
    }

    public void EntryHungryEffect(GameObject chara, float offsetX, float offsetY, float z)
    {
        if (!canEntry())
        {
            return;
        }
        Vector3 generatePosition = chara.transform.position;
        generatePosition.x += offsetX;
        generatePosition.y += offsetY;
        generatePosition.z = z;

        var effect = Instantiate(effectList[13], generatePosition, Quaternion.identity);
        AddEffect(effect);
    }

    public void EntryTutorialEffect(int sceneID)
    {
        int index = -1;
        if (tutorialEffect != null)
        {
            DestroyImmediate(tutorialEffect);
            tutorialEffect = null;
        }
        // Scene 2 maps to 14, 3 to 15, 4 to 16, 6 and 7 to 17, 8 to 18 and 9 to 24. Any other ID
        // spawns nothing, but the previous tutorial effect has already been removed.
        switch (sceneID)
        {
            case 2:
                index = 14;
                break;
            case 3:
                index = 15;
                break;
            case 4:
                index = 16;
                break;
            case 6:
            case 7:
                index = 17;
                break;
            case 8:
                index = 18;
                break;
            case 9:
                index = 24;
                break;
        }
        if( index == -1 )
        {
            return;
        }
        tutorialEffect = Instantiate(effectList[index]);
    }

    public void DeleteTutorialEffect()
    {
        if (tutorialEffect != null)
        {
            DestroyImmediate(tutorialEffect);
            tutorialEffect = null;
        }
    }

    public void EntryAddBuildEffect(Vector3 pos)
    {
        if (!canEntry())
        {
            return;
        }
        pos.z = -1500;
        var effect = Instantiate(effectList[19], pos, Quaternion.identity);
        AddEffect(effect);
    }

    /// <summary>
    /// Spawns at the prefab's own transform with no parent; cookPointManager calls this with 22 and
    /// 23.
    /// </summary>
    public void EntryEffect(int index)
    {
        if( !canEntry() )
        {
            return;
        }

        var effect = Instantiate(effectList[index]);
        AddEffect(effect);        
    }
}
