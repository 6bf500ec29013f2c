/*
 * Shows a short tip in one of two layouts and closes it by timer or on demand. Each SetInfo call
 * records which layout is in use in typ, shows that box, hides the other, sets text and width, and
 * starts the close timer. When the timer fires or ForceEnd is called, ClearTempData removes the
 * timer and the TD.val entry that matches typ, then the panel is closed by instance ID.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;
using WelriLix.Util.Timers;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderTipStrsChange : UIBinder
    {
        int typ;
        /// <summary>
        /// Passed to TimeWatcher as the delay before the tip closes itself.
        /// </summary>
        readonly uint _showTime = 3000;

        public UIBinderTipStrsChange( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnEnd()
        {
        }

        public void SetInfo1( string str, float width )
        {
            typ = 1;

            onUpdateState( (int)UIBinder_Tip_StrsChange.BoxEnum.Type1, UIStateType.Show );
            onUpdateState( (int)UIBinder_Tip_StrsChange.BoxEnum.Type2, UIStateType.Hide );
            // The text element is the one that follows Type1 in BoxEnum order, so the enum layout
            // must keep it directly after.
            onUpdateTxt( (int)(UIBinder_Tip_StrsChange.BoxEnum.Type1) + 1, str );
            // Only the width varies; the height is fixed at 66.
            onUpdateSize( (int)(UIBinder_Tip_StrsChange.BoxEnum.Type1), new Vector2( width, 66 ) );

            DelayToClose();
        }

        public void SetInfo2( string str1, string str2, float width )
        {
            typ = 2;

            onUpdateState( (int)UIBinder_Tip_StrsChange.BoxEnum.Type2, UIStateType.Show );
            onUpdateState( (int)UIBinder_Tip_StrsChange.BoxEnum.Type1, UIStateType.Hide );
            onUpdateTxt( (int)(UIBinder_Tip_StrsChange.BoxEnum.Type2) + 1, str1 );
            onUpdateSize( (int)(UIBinder_Tip_StrsChange.BoxEnum.Type2), new Vector2( width, 66 ) );

            DelayToClose();
        }

        private void DelayToClose()
        {
            // The watcher key includes GetHashCode, so two tips open at once get separate timers.
            TimeWatcher.instance.AddWatcher( "Tip_StrsChange" + GetHashCode(), _showTime, false, ( ) =>
            {
                ClearTempData();

                UIHub.instance.CloseUI( insID );
            }, true );
        }

        /// <summary>
        /// Removes the watcher first so a forced close cannot be followed by the timer closing the
        /// panel again.
        /// </summary>
        private void ClearTempData()
        {
            if ( TimeWatcher.instance.ContainKey( "Tip_StrsChange" + GetHashCode() ) )
                TimeWatcher.instance.RemoveWatcher( "Tip_StrsChange" + GetHashCode() );
            if ( typ == 1 )
            {
                if ( TD.val.ContainsKey( "TipStrsChangeType1_InstanceId" ) )
                {
                    TD.val.Remove( "TipStrsChangeType1_InstanceId" );
                }
            }
            else if ( typ == 2 )
            {
                if ( TD.val.ContainsKey( "TipStrsChangeType2_InstanceId" ) )
                {
                    TD.val.Remove( "TipStrsChangeType2_InstanceId" );
                }
            }
        }

        /// <summary>
        /// Closes now instead of waiting for the timer, with the same cleanup.
        /// </summary>
        public void ForceEnd()
        {
            ClearTempData();
            UIHub.instance.CloseUI( insID );
        }
    }
}
