<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MarathonPress.aspx.cs" Inherits="Partner.MarathonPress" %>
