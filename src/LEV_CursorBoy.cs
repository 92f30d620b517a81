/*
 * Picks the software cursor image each frame. overrideCursor 1 forces the loading cursor. With 0,
 * the editor's mode chooses among painting, deleting, pipetting or the default editing set, each
 * keyed by central.Cursor.currentCursor and by whether the pointer counts as hovering. Hovering
 * means any button registered through RegisterButton reports isHover or, for cursor codes 1 to 3,
 * button_hover is set. Combinations without a case leave the cursor as it was.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LEV_CursorBoy : MonoBehaviour
{
	public LEV_LevelEditorCentral central;

	public Texture2D eyeCursor;

	public Texture2D editCursor;

	public Texture2D editCursorHover;

	public Texture2D editCursorGrab;

	public Texture2D editCursorNO;

	public Texture2D editCursorGizmoHover;

	public Texture2D editCursorGrabGizmo;

	public Texture2D editCursorCurrentlyGrabbing;

	public Texture2D paintCursor;

	public Texture2D paintCursorHover;

	public Texture2D paintCursorClick;

	public Texture2D pipetCursor;

	public Texture2D pipetHover;

	public Texture2D pipetClick;

	public Texture2D treeGun;

	public Texture2D paintNO;

	public Texture2D pipetNO;

	public Texture2D treeGunPipette;

	public Texture2D treeGunPipetteHover;

	public Texture2D treeGunTrash;

	public Texture2D treeGunTrashHover;

	public Texture2D treeGunTrashClick;

	public Texture2D loading;

	public int currentCursor;

	public int previousCursor;

	/// <summary>
	/// Only 0 and 1 have a case; any other value leaves the cursor unchanged.
	/// </summary>
	public int overrideCursor;

	public bool button_hover;

	public bool button_click;

	public GraphicRaycaster Raycaster;

	public List<LEV_CustomButton> buttonList;

	public void Start()
	{
		// Start replaces the list with an empty one, so a registration lasts only when it is made
		// after Start has run.
		buttonList = new List<LEV_CustomButton>();
		// The second argument is the hotspot, the texture pixel that marks the pointer position;
		// ForceSoftware has the cursor drawn in software.
		Cursor.SetCursor(eyeCursor, new Vector2(19.5f, 17.5f), CursorMode.ForceSoftware);
	}

	public void RegisterButton(LEV_CustomButton daButton)
	{
		// A button is listed once however often it registers, and removing one that is not listed
		// has no effect.
		if (!buttonList.Contains(daButton))
		{
			buttonList.Add(daButton);
		}
	}

	public void UnRegisterButton(LEV_CustomButton daButton)
	{
		buttonList.Remove(daButton);
	}

	public bool IsButtonHovered()
	{
		foreach (LEV_CustomButton button in buttonList)
		{
			if (button.isHover)
			{
				return true;
			}
		}
		return false;
	}

	public void Update()
	{
		bool hovered = false;
		if (IsButtonHovered())
		{
			hovered = true;
		}
		switch (overrideCursor)
		{
		case 0:
			// Codes 1 to 3 also count as hovered when button_hover is set, in addition to any
			// hovered registered button.
			if (central.Cursor.currentCursor > 0 && central.Cursor.currentCursor < 4 && button_hover)
			{
				hovered = true;
			}
			if (central.isPaintingMode)
			{
				int currentCursor = central.Cursor.currentCursor;
				if (currentCursor == 0)
				{
					if (!hovered)
					{
						Cursor.SetCursor(paintCursor, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(paintCursorHover, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					// This break leaves the outer switch, so in paint mode code 0 shows only the
					// paint cursor or its hover form.
					break;
				}
				// In paint mode, codes 2 and 4 show a NO image when not hovered and the plain
				// paint or pipette image when hovered; codes without a case leave the cursor as it
				// was.
				switch (currentCursor)
				{
				case 2:
					if (!hovered)
					{
						Cursor.SetCursor(paintNO, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(paintCursor, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					break;
				case 5:
					if (!hovered)
					{
						Cursor.SetCursor(pipetCursor, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					else if (central.pipettingMouseDown)
					{
						Cursor.SetCursor(pipetClick, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(pipetHover, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					break;
				case 4:
					if (!hovered)
					{
						Cursor.SetCursor(pipetNO, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(pipetCursor, new Vector2(21.5f, 27.5f), CursorMode.ForceSoftware);
					}
					break;
				}
			}
			else if (central.isDeleting)
			{
				int currentCursor = central.Cursor.currentCursor;
				// Deleting and pipetting modes react only to code 0.
				if (currentCursor == 0)
				{
					if (!hovered)
					{
						Cursor.SetCursor(treeGunTrash, new Vector2(26.5f, 26.5f), CursorMode.ForceSoftware);
					}
					else if (central.trashMouseDown)
					{
						// The clicked trash image uses a hotspot of its own.
						Cursor.SetCursor(treeGunTrashClick, new Vector2(39f, 24.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(treeGunTrashHover, new Vector2(26.5f, 26.5f), CursorMode.ForceSoftware);
					}
				}
			}
			else if (central.isPipting)
			{
				int currentCursor = central.Cursor.currentCursor;
				if (currentCursor == 0)
				{
					if (!hovered)
					{
						Cursor.SetCursor(treeGunPipette, new Vector2(25.5f, 27.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(treeGunPipetteHover, new Vector2(25.5f, 27.5f), CursorMode.ForceSoftware);
					}
				}
			}
			else
			{
				int currentCursor = central.Cursor.currentCursor;
				if (currentCursor == 0)
				{
					if (!hovered)
					{
						Cursor.SetCursor(eyeCursor, new Vector2(19.5f, 17.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(editCursorHover, new Vector2(30.5f, 22f), CursorMode.ForceSoftware);
					}
				}
				else if (currentCursor == 1)
				{
					if (!hovered)
					{
						Cursor.SetCursor(editCursor, new Vector2(30.5f, 22f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(editCursorHover, new Vector2(30.5f, 22f), CursorMode.ForceSoftware);
					}
				}
				else if (currentCursor == 2)
				{
					if (!hovered)
					{
						// Outside the tool modes, code 2 moves from the NO image to the grab image
						// only while hovered with button_click set.
						Cursor.SetCursor(editCursorNO, new Vector2(27.5f, 27.5f), CursorMode.ForceSoftware);
					}
					else if (button_click)
					{
						Cursor.SetCursor(editCursorGrab, new Vector2(29.5f, 22.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(editCursorHover, new Vector2(27.5f, 27.5f), CursorMode.ForceSoftware);
					}
				}
				else if (currentCursor == 3)
				{
					if (!hovered)
					{
						Cursor.SetCursor(editCursorCurrentlyGrabbing, new Vector2(31.5f, 30.5f), CursorMode.ForceSoftware);
					}
					else
					{
						Cursor.SetCursor(editCursorHover, new Vector2(31.5f, 30.5f), CursorMode.ForceSoftware);
					}
				}
			}
			break;
		case 1:
			// The loading cursor is set every frame while the override is 1, whatever the mode.
			Cursor.SetCursor(loading, new Vector2(3f, 4f), CursorMode.ForceSoftware);
			break;
		}
	}
}
