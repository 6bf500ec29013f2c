/*
 * Relays a Unity InputField's edits to the UIActionBase callback. Awake registers value-change and
 * end-edit listeners, and each handler sends the field's text, a 0 or 1 phase flag and
 * hostHolderInsID under curEventID. SetValue and SetLimit write back to the field.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
    [RequireComponent(typeof(InputField))]
    public class UIInputField : UIActionBase
    {
        private void Awake()
        {
            GetComponent<InputField>().onValueChanged.AddListener((string str) =>
            {
                OnValueChanged(GetComponent<InputField>().text);
            });
            GetComponent<InputField>().onEndEdit.AddListener((string str) =>
            {
                OnEndEdit(GetComponent<InputField>().text);
            });
        }
        private void OnValueChanged(string stringValue)
        {
            // The second array element is 0 for a live edit and 1 for end of editing, so one
            // receiver can tell the two apart.
            if (onCallEvent != null)
                onCallEvent(curEventID, new object[] { stringValue, 0, hostHolderInsID });
        }
        private void OnEndEdit(string stringValue)
        {
            Debug.Log("UIInputField, EndEdit: " + stringValue);
            if (onCallEvent != null)
                onCallEvent(curEventID, new object[] { stringValue, 1, hostHolderInsID });
        }
        // Update is called once per frame
        void Update()
        {

        }
        public void SetValue(string stringValue)
        {
            // Assigning InputField.text raises onValueChanged, so a programmatic set also reaches
            // onCallEvent with flag 0.
            gameObject.GetComponent<InputField>().text = stringValue;
        }
        public void SetLimit(int limit)
        {
            gameObject.GetComponent<InputField>().characterLimit = limit;
        }
    }
}
