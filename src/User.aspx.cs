/*
 * Lists user records in a repeater and handles delete and add/edit postbacks through the business
 * layer. Each handler first asks the CheckRefreshed control whether this post repeats one already
 * processed. If it does, the handler only rebinds the list, so a browser refresh does not delete
 * or insert again. After a successful change the list is rebound, and results are shown as
 * JavaScript alerts.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using BLL;
using Model.Entities;

namespace Web
{
    public partial class User : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip binding here, and the repeater keeps its rows from view state until a
            // handler rebinds.
            if (!IsPostBack)
            {
                BindInfo();
            }
        }
        private void BindInfo()
        {
            UserInfoBLL userInfoBll = new UserInfoBLL();
            IList<UserInfo> users = userInfoBll.GetUsers();
            rptUserInfo.DataSource = users;
            rptUserInfo.DataBind();
        }
        protected void lbtnDel_Click(object sender, EventArgs e)
        {
            if (!CheckRefreshed1.isRefreshed)
            {
                // Checkboxes sharing the name chkSelect post their checked values joined by
                // commas, so "3,7" splits into 3 and 7; int.Parse throws on any non-numeric value.
                string ids = Request.Form["chkSelect"];
                if (ids != null && ids.Length > 0)
                {
                    UserInfoBLL userInfoBll = new UserInfoBLL();
                    string[] idsarr = ids.Split(',');
                    foreach (var item in idsarr)
                    {
                        UserInfo userInfo = userInfoBll.GetUserInfoById(int.Parse(item));
                        if (userInfoBll.Delete(userInfo))
                        {
                            Alert("删除成功!");
                            BindInfo();
                        }
                        else
                        {
                            Alert("删除失败!");
                        }
                    }
                }
                else
                {
                    Alert("请选择要删除的选项!");
                }
            }
            else
            {
                BindInfo();
            }
        }
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            if (!CheckRefreshed1.isRefreshed)
            {
                UserInfoBLL userInfoBll = new UserInfoBLL();
                UserInfo userInfo = new UserInfo();
                // Only "add" or "edit" act, ignoring case and surrounding spaces; any other hidden
                // value does nothing.
                if (hdnType.Value.Trim().ToLower() == "add")
                {
                    userInfo.UserName = txtName.Value.Trim();
                    userInfo.Email = txtEmail.Value.Trim();
                    if (userInfoBll.Insert(userInfo))
                    {
                        Alert("添加成功！");
                        BindInfo();
                    }
                    else
                    {
                        Alert("添加失败！");
                    }
                }
                else if (hdnType.Value.Trim().ToLower() == "edit")
                {
                    userInfo.UserName = txtName.Value.Trim();
                    userInfo.Email = txtEmail.Value.Trim();
                    // Edit needs a numeric id in hdnUserId, or int.Parse throws.
                    userInfo.UserInfoID = int.Parse(hdnUserId.Value.Trim());
                    if (userInfoBll.Update(userInfo))
                    {
                        Alert("修改成功！");
                        BindInfo();
                    }
                    else
                    {
                        Alert("修改失败！");
                    }
                }
            }
            else
            {
                BindInfo();
            }
        }
        public void Alert(string message)
        {
            string jsString = @"<Script language='JavaScript'>
                    alert('" + message + @"');</Script>";
            // The message also serves as the script key, so an identical message repeated in one
            // request registers the alert only once, for example one success alert per deleted id.
            Page.ClientScript.RegisterStartupScript(this.Page.GetType(), message, jsString);
        }
    }
}
