/*
 * Extension method that changes only the alpha of a UI Image's colour and leaves its RGB values as
 * they are.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Extensions
{
   public static void SetTransparency(this Image p_image,float p_transparency)
   {
       if(p_image != null)
       {
           // Color is a struct, so the edited copy must be assigned back.
           Color __alpha = p_image.color;
           __alpha.a = p_transparency;
           p_image.color = __alpha;
       }
   }
}
