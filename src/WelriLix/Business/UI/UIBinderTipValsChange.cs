/*
 * Shows a timed tip in one of four layouts: joined text lines, a generic list, a list of string
 * pairs without a title, or a list of pairs with a text or image title. Each SetInfo overload
 * hides the other layout boxes, shows its own, sets the box height from the item count while
 * keeping the box's current width, fills the content, and then calls Close. Close registers a
 * timer keyed by the instance ID that closes the panel after _showTime. SetPos and SetHaveTitlePos
 * only move the two pair lists vertically.
 */
using System.Collections.Generic;
using System.Text;
using WelriLix.Module.UI;
using WelriLix.Util;
using WelriLix.Util.Timers;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderTipValsChange : UIBinder
    {
        /// <summary>
        /// Public, so callers can change the delay before calling a SetInfo overload.
        /// </summary>
        public uint _showTime = 3000;
        /// <summary>
        /// Write-only property: assigning a list pushes it straight into the untitled pair list
        /// element.
        /// </summary>
        List<Pair<string, string>> NoTitleinfos
        {
            set
            {
                onUpdateLst<Pair<string, string>>( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleList, value );
            }
        }

        /// <summary>
        /// Write-only property that pushes a list into the titled pair list element.
        /// </summary>
        List<Pair<string, string>> HaveTitleinfos
        {
            set
            {
                onUpdateLst<Pair<string, string>>( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleList, value );
            }
        }

        public UIBinderTipValsChange( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnEnd()
        {
        }

        /// <summary>
        /// Only ImageBox is shown; this overload displays all lines as a single text block.
        /// </summary>
        public void SetInfo( List<string> info, TextAnchor align )
        {
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageBox, UIStateType.Show );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ListBox, UIStateType.Hide );
            StringBuilder builder = new StringBuilder();
            // The loop adds a newline after every line except the last, which is appended alone,
            // so there is no trailing newline; an empty list gives an empty string.
            for ( int i = 0; i < info.Count - 1; i++ )
            {
                builder.Append( info[i] + "\n" );
            }
            if ( info.Count - 1 >= 0 )
            {
                builder.Append( info[info.Count - 1] );
            }

            // Each line adds 32 units of height, plus 80 for padding: three lines give 96 + 80 =
            // 176.
            float bgHeight = 32 * info.Count;
            onUpdateTxt( (int)UIBinder_Tip_ValsChange.BoxEnum.InfoStr, builder.ToString() );
            onUpdateTxtAlign( (int)UIBinder_Tip_ValsChange.BoxEnum.InfoStr, align );
            // The current width is read back from the box's RectTransform so that only the height
            // changes.
            float width = UIHub.instance.GetHolder( insID ).GetObj( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageBox ).GetComponent<RectTransform>().sizeDelta.x;
            onUpdateSize( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageBox, new Vector2( width, bgHeight + 80 ) );

            Close();
        }

        /// <summary>
        /// Shows ListBox and hands the raw items to the List element; the box height follows the
        /// same 32-per-item plus 80 rule.
        /// </summary>
        public void SetInfo<T>( List<T> info )
        {
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ListBox, UIStateType.Show );
            int hei = 32 * info.Count;
            float width = UIHub.instance.GetHolder( insID ).GetObj( (int)UIBinder_Tip_ValsChange.BoxEnum.ListBox ).GetComponent<RectTransform>().sizeDelta.x;
            onUpdateSize( (int)UIBinder_Tip_ValsChange.BoxEnum.ListBox, new Vector2( width, hei + 80 ) );
            onUpdateLst( (int)UIBinder_Tip_ValsChange.BoxEnum.List, info );

            Close();
        }

        /// <summary>
        /// 没有标题无类型文本列表Tip
        /// </summary>
        public void SetInfo( List<Pair<string, string>> info )
        {
            // Sizes the untitled box to 32 per pair plus 80, for example five pairs give 240,
            // before filling the list through NoTitleinfos.
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleBox, UIStateType.Show );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ListBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleList, UIStateType.Show );
            Vector2 sizeDelta = UIHub.instance.GetHolder( insID ).GetObj( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleBox ).GetComponent<RectTransform>().sizeDelta;
            onUpdateSize( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleBox, new Vector2( sizeDelta.x, info.Count * 32 + 80 ) );
            NoTitleinfos = info;
            Close();
        }

        /// <summary>
        /// 有标题无类型文本列表Tip
        /// </summary>
        public void SetInfo( List<Pair<string, string>> info, string title, bool ImgTitle )
        {
            // The titled layout adds 140 instead of 80 to make room for the title: three pairs
            // give 96 + 140 = 236.
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleBox, UIStateType.Show );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageTitleBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ListBox, UIStateType.Hide );
            onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleList, UIStateType.Show );
            // With ImgTitle set, title is passed as an image name to ImageTitle; otherwise it is
            // shown as text in Title, and only one of the two stays visible.
            if ( ImgTitle )
            {
                onUpdateImg( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageTitle, title );
                onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageTitle, UIStateType.Show );
                onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.Title, UIStateType.Hide );
            }
            else
            {
                onUpdateTxt( (int)UIBinder_Tip_ValsChange.BoxEnum.Title, title );
                onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.ImageTitle, UIStateType.Hide );
                onUpdateState( (int)UIBinder_Tip_ValsChange.BoxEnum.Title, UIStateType.Show );
            }
            Vector2 sizeDelta = UIHub.instance.GetHolder( insID ).GetObj( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleBox ).GetComponent<RectTransform>().sizeDelta;
            onUpdateSize( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleBox, new Vector2( sizeDelta.x, info.Count * 32 + 140 ) );
            HaveTitleinfos = info;
            Close();
        }

        /// <summary>
        /// The key uses insID, so calling a second SetInfo on the same instance targets the same
        /// key; the callback also removes its own watcher after closing the panel.
        /// </summary>
        private void Close()
        {
            TimeWatcher.instance.AddWatcher( "Tip_ValsChange" + insID, _showTime, false, ( ) =>
            {
                UIHub.instance.CloseUI( insID );
                TimeWatcher.instance.RemoveWatcher( "Tip_ValsChange" + insID );
            }, false );
        }

        /// <summary>
        /// 设置无标题类型文本列表Tip坐标
        /// </summary>
        public void SetPos( Vector2 pos )
        {
            // Keeps the list's current x and takes only y from pos.
            Vector2 noTipBox = UIHub.instance.GetHolder( insID ).GetObj( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleList ).GetComponent<RectTransform>().anchoredPosition;
            onUpdatePos( (int)UIBinder_Tip_ValsChange.BoxEnum.NoTitleList, new Vector2( noTipBox.x, pos.y ) );
        }

        /// <summary>
        ///  设置带标题类型文本列表Tip坐标
        /// </summary>
        public void SetHaveTitlePos( Vector2 pos )
        {
            // Same as SetPos, but for the titled pair list.
            Vector2 noTipBox = UIHub.instance.GetHolder( insID ).GetObj( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleList ).GetComponent<RectTransform>().anchoredPosition;
            onUpdatePos( (int)UIBinder_Tip_ValsChange.BoxEnum.HaveTitleList, new Vector2( noTipBox.x, pos.y ) );
        }
    }
}
