<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PhotoCreateOrderList.aspx.cs" Inherits="Partner.PhotoCreateOrderList" %>
