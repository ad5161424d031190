/*
 * Static organisation-image flag and sprite shared by every subclass; ViewPreview's Start sets
 * both.
 */
using UnityEngine;

public abstract class AbstractView : MonoBehaviour
{
    public static bool IsOrganisationImageLoaded;
    public static Sprite OrganisationSprite;
}
