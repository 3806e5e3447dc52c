<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="woyc.aspx.cs" Inherits="Partner.WoycOrderEventPage" %>
