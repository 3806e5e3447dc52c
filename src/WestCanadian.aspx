<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WestCanadian.aspx.cs" Inherits="Partner.WestCanadian" %>
