using UnityEngine;

public class SettingsMenu : Menu {
    public UIElement sensitivityControls; 
    
    public override void Show (bool animated) {
        bool isTilt = (InputManager.Instance.controlType == InputManager.ControlType.Tilt);
        
        // Only direct children are visited; deeper UIElements are not shown here.
        foreach (Transform t in transform) {
            //find the requested component
            UIElement element = t.gameObject.GetComponent<UIElement>();

            // Sensitivity controls only apply to tilt steering, so they stay hidden unless tilt is
            // the active control type.
            if (element == sensitivityControls && !isTilt) {
                continue;
            }
            
            //if it's a UI Element make it Show
            if (element != null) {
                element.Show(animated);
            }
            
        }//foreach element in menu
    }//Show
}
