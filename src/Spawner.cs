/*
 * Spawns pieces across a horizontal range in one of two modes. The scripted mode consumes
 * m_spawnList in order. The random mode waits a random interval and picks snow, soot or sun by
 * cumulative chance. m_objects is indexed by the PieceType value in scripted mode and by 0, 1 and
 * 2 for snow, soot and sun in random mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner : MonoBehaviour {
  public static float m_blizzardTime = 5;

  public bool m_beginOnStart;
  public bool m_disable;
  public bool m_stop;
  public bool m_random;

  private float m_total;
  private bool m_blizzard;

  [Range(0,1)]
  public float m_snowChance;
  [Range(0,1)]
  public float m_sootChance;
  [Range(0,1)]
  public float m_sunChance;

  public Vector2 m_randomTimeRange;
  public Vector2 m_XRange;

  public GameObject[] m_objects;

  public List<SpawnTime> m_spawnList = new List<SpawnTime>();

  private void Start () {
    if (m_beginOnStart)
      Begin();
  }

  public void Begin() {
    StartCoroutine(Spawn());
  }

  private void OnValidate() {
    // Only totals above 1 are scaled; for example, 0.6, 0.6 and 0.3 sum to 1.5 and become 0.4, 0.4
    // and 0.2.
    float total = m_snowChance + m_sootChance + m_sunChance;

    if (total > 1) {
      m_snowChance /= total;
      m_sootChance /= total;
      m_sunChance /= total;
    }
  }

  IEnumerator Spawn() {
    if(!m_random) {
      while(m_spawnList.Count > 0 && !m_disable) {
        // Each entry's time is a delay after the previous spawn, not a time from the start.
        yield return new WaitForSeconds(m_spawnList[0].m_spawnTime);
        Instantiate(m_objects[(int)m_spawnList[0].m_toSpawn], this.transform.position + Vector3.right * Random.Range(m_XRange.x, m_XRange.y), Quaternion.identity);
        m_spawnList.RemoveAt(0);
      }
    }
    else {
      while (!m_stop && !m_disable) {
        yield return new WaitForSeconds(Random.Range(m_randomTimeRange.x, m_randomTimeRange.y));
        // The flag is checked again after the wait, so disabling during the wait cancels the
        // pending spawn.
        if (!m_disable) {
          int spawned = 0;
          float result = Random.value;
          // m_sunChance is never read here: any roll above snow plus soot gives sun. With snow 0.5
          // and soot 0.3, a roll of 0.6 gives soot and 0.9 gives sun. A roll of exactly 0.5 stays
          // snow because both tests are strict.
          if(result > m_snowChance && result < m_snowChance + m_sootChance)
            spawned = 1;
          else if(result > m_snowChance + m_sootChance)
            spawned = 2;

          GameObject piece = Instantiate(m_objects[spawned], this.transform.position + Vector3.right * Random.Range(m_XRange.x, m_XRange.y), Quaternion.identity);
          // Only snowflakes get the spawn range, as world-space x bounds.
          if(spawned == 0)
            piece.GetComponent<Snowflake>().m_bounds = new Vector2(this.transform.position.x + m_XRange.x, this.transform.position.x + m_XRange.y);
        }
      }
    }
  }

  public void SetRates(float snowChance_, float sootChance_, float sunChance_) {
    m_snowChance = snowChance_;
    m_sootChance = sootChance_;
    m_sunChance = sunChance_;
  }

  private void OnDrawGizmosSelected() {
    // Marks the two spawn edges in the editor with 12-unit vertical lines.
    Gizmos.DrawLine(this.transform.position + Vector3.right * m_XRange.x, this.transform.position + Vector3.right * m_XRange.x + Vector3.down * 12);
    Gizmos.DrawLine(this.transform.position + Vector3.right * m_XRange.y, this.transform.position + Vector3.right * m_XRange.y + Vector3.down * 12);
  }

  public void Blizzard() {
    if (!m_blizzard)
      StartCoroutine(TurnAllToSnow());
  }

  /// <summary>
  /// Rates set during the blizzard are overwritten when the saved rates are restored. A blizzard
  /// called while one runs is ignored, so the rates saved are never the blizzard's own.
  /// </summary>
  private IEnumerator TurnAllToSnow() {
    m_blizzard = true;
    float tempSnow = m_snowChance;
    float tempSoot = m_sootChance;
    float tempSun = m_sunChance;

    m_snowChance = 1;
    m_sootChance = 0;
    m_sunChance = 0;
    yield return new WaitForSeconds(m_blizzardTime);
    m_snowChance = tempSnow;
    m_sootChance = tempSoot;
    m_sunChance = tempSun;
    m_blizzard = false;
  }

  public void SetTimeRange(float min_, float max_) {
    m_randomTimeRange.x = min_;
    m_randomTimeRange.y = max_;
  }
}

[System.Serializable]
public class SpawnTime {
  public PieceType m_toSpawn;
  public float m_spawnTime;
}
