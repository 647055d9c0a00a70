/*
 * Draws a minimap of enemy blips, an objective marker and a scrolling grid, all placed relative to
 * the player on the x-z plane. SetEnemy hands out pooled blip images in order and returns each
 * blip's index, which EnemyKilled later uses; ResetRadar returns the pool to the start. Each
 * FixedUpdate while a game runs, UpdateRadar rotates the radar with the player's yaw, places each
 * blip at a scaled and clamped offset, and shows an exit marker for trigger or item objectives.
 * Update scrolls the grid texture with the player's position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Radar : MonoBehaviour 
{
	public RectTransform thisRadar;
    public List<Blip> Blips = new List<Blip>();
	/// <summary>
	/// Next free slot in blipPool, also the index handed back to callers; valid only until
	/// ResetRadar.
	/// </summary>
	int index;
	public Image Exit;
    public List<Image> blipPool = new List<Image>();

    float Radius = 100;
    public float Zoom = 250;
    public bool rotateWithPlayer = false;
    public AnimationCurve radarDistance;

    public RawImage grid;

	Transform player;


	public void SetRadar()
	{
		// Half the radar's width; blip offsets are clamped to half of this.
		Radius = thisRadar.sizeDelta.x / 2;
	}

	public void ResetRadar()
	{
		Blips.Clear();
		index = 0;

		for (int i = 0; i < blipPool.Count; i++)
		{
			blipPool[i].gameObject.SetActive(false);
		}

		Exit.gameObject.SetActive(false);
	}

	void Update()
	{
		// player is cached by UpdateRadar, so the grid stays still until the first radar update.
		if (player == null) return;

        // One full texture repeat per 50 world units of movement.
        float x = player.position.x / 50;
        float y = player.position.z / 50;

        grid.uvRect = new Rect (x, y, grid.uvRect.width, grid.uvRect.height);
    }

	public void SetEnemy(Transform enemy, out int _index)
	{
		Blip newBlip = new Blip();
        newBlip.target = enemy;
        // Pool size caps how many enemies can be registered between resets.
        newBlip.image = blipPool[index];
        newBlip.image.gameObject.SetActive(true);
        newBlip.cone = newBlip.image.transform.GetChild(0).GetComponent<RectTransform>();

		ResetBlip(newBlip);

		// Blips and blipPool are filled in step, so this index addresses both the blip and its
		// pool image.
		_index = index;

		index++;

		Blips.Add(newBlip);
	}

	public void EnemyKilled(int _index)
	{
		Blips[_index].cone.gameObject.SetActive(false);
		// A killed blip stays on the radar, drawn black without its cone.
		Blips[_index].image.color = Color.black;
	}

	public void ResetBlip(Blip blip)
	{
		blip.cone.gameObject.SetActive(true);
		blip.image.color = Color.white;
	}

    void FixedUpdate()
    {
    	if (GameManager.instance == null)
    	{
    		return;
    	}

    	if (!GameManager.instance.GameStarted)
    	{
    		return;
    	}

		if (!gameObject.activeSelf)
		{
			return;
		}

    	UpdateRadar();
    }

    public void UpdateRadar()
    {
		if (player == null)
		{
			player = GameManager.instance.player.transform;
		}

        // Rotating the whole radar by the player's yaw turns the map around the player.
        thisRadar.transform.localEulerAngles = new Vector3(0, 0, player.localEulerAngles.y);

        for (int i = 0; i < Blips.Count; i++)
        {

			Blip blip = Blips[i];

            // Counter-rotates each blip by its target's yaw so its cone shows where the enemy
            // faces.
            blip.image.transform.localEulerAngles = new Vector3(0, 0, -blip.target.eulerAngles.y);

            Vector2 playerPos = new Vector2(player.position.x, player.position.z);
            Vector2 targetPos = new Vector2(blip.target.position.x, blip.target.position.z);

			Vector3 dir = targetPos - playerPos;
			// Offset is world distance divided by Zoom, clamped at Radius/2 with direction kept;
			// e.g. Zoom 250 and an enemy 500 units away give an offset of 2.
			float dist = dir.magnitude / Zoom;
			dir.Normalize();

			dir *= (dist > Radius / 2) ? Radius / 2 : dist;

            blip.image.transform.localPosition = dir;
        }

		// The exit marker is updated only when a current room, objective set and objective all
		// exist; otherwise it keeps its last state.
		if (LevelManager.instance != null)
        {

            //Set exit
            if (LevelManager.instance.currentRoom == null)
            {
                return;
            }

            if (LevelManager.instance.currentRoom.currentObjectiveSet == null)
            {
                return;
            }

            if (ObjectiveManager.instance.curObjective == null)
            {
                return;
            }

            Transform exitPos = null;

            // Only EnterTrigger and PickUpItem objectives give a place to point at; any other type
            // hides the marker.
            if (ObjectiveManager.instance.curObjective.objectiveType == ObjectiveSet.ObjectiveTypes.EnterTrigger)
            {
                exitPos = ObjectiveManager.instance.curObjective.Trigger.transform;
            }

            if (ObjectiveManager.instance.curObjective.objectiveType == ObjectiveSet.ObjectiveTypes.PickUpItem)
            {
                exitPos = ObjectiveManager.instance.curObjective.Item.transform;
            }

            if (exitPos == null)
            {
                Exit.gameObject.SetActive(false);
                return;
            }

            Exit.gameObject.SetActive(true);

            Vector2 playerPos = new Vector2(player.position.x, player.position.z);
            Vector2 targetPos = new Vector2(exitPos.position.x, exitPos.position.z);

			// Same scaling and clamping as the enemy blips.
			Vector3 dir = targetPos - playerPos;
			float dist = dir.magnitude / Zoom;
			dir.Normalize();

			dir *= (dist > Radius / 2) ? Radius / 2 : dist;

            Exit.transform.localPosition = dir;
        }
    }

	public class Blip
	{
		public Transform target;
		public Image image;
		public RectTransform cone;
		public Image blipAlive;
		public Image blipDeath;

	}
}
