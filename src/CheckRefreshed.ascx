<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CheckRefreshed.ascx.cs" Inherits="Web.CheckRefreshed" %>
